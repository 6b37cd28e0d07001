/*
 * A label with bold 9.75-point Segoe UI text that widens to fit its text and draws a line under it
 * with no shadow.
 */
using System.Drawing;
using DevExpress.XtraEditors;

namespace Sytebex.Shell.View
{
    public class BackstageViewLabel : LabelControl
    {
        public BackstageViewLabel()
        {
            Appearance.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)(204));
            AutoSizeMode = LabelAutoSizeMode.Horizontal;
            LineLocation = LineLocation.Bottom;
            LineVisible = true;
            ShowLineShadow = false;
        }
    }
}
