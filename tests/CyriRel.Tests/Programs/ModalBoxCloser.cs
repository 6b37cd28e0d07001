using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CyriRel.Tests.Programs
{
    /// <summary>
    /// Closes the modal boxes (message boxes) that open on the test's thread while it lives, or
    /// answers them with the given button, and keeps their captions.
    /// </summary>
    sealed class ModalBoxCloser : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 100 };
        readonly HashSet<Form> known;

        public List<string> Captions { get; } = new List<string>();

        public ModalBoxCloser(DialogResult answer = DialogResult.None)
        {
            known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            timer.Tick += (sender, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !known.Contains(f)).ToList())
                {
                    known.Add(box);
                    Captions.Add(box.Text);
                    if (answer == DialogResult.None) box.Close(); else box.DialogResult = answer;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
