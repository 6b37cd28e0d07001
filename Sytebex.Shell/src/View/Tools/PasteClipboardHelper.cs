// PasteClipboardHelper: the clipboard rows that the grid and tier paste handlers read, written from GridControlClipboardHelper and its copy format.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sytebex.UI.Infrastructure.Utils;

namespace Sytebex.Shell.Utils
{
    public static class PasteClipboardHelper
    {
        /// <summary>
        /// The clipboard text as rows of cells: lines end with "\r\n" (as the grids copy them) or
        /// "\n", cells are separated by tabs, and the empty line after the last line break is no
        /// row. Without text on the clipboard the list is empty.
        /// </summary>
        public static List<string[]> GetClipboardData()
        {
            var rows = new List<string[]>();
            string text = null;
            // The clipboard is read on an STA thread, as ThreadUtils writes it.
            ThreadUtils.RunInSTAthread(() => text = Clipboard.ContainsText() ? Clipboard.GetText() : null);
            if (string.IsNullOrEmpty(text))
                return rows;

            var lines = text.Replace("\r\n", "\n").Split('\n');
            int count = lines.Length;
            if (lines[count - 1].Length == 0)
                count--;
            for (int i = 0; i < count; i++)
            {
                rows.Add(lines[i].Split('\t'));
            }
            return rows;
        }
    }
}
