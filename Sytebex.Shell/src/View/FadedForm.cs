// FadedForm: the overlay that ViewUtils lays over the main window while a loading form runs (it owns the splash and, with some opacity, dims the window), written from ViewUtils.
using System.Drawing;
using System.Windows.Forms;

namespace Sytebex.Shell.View
{
    public class FadedForm : Form
    {
        public FadedForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.Black;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Opacity = 0;
        }
    }
}
