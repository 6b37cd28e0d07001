/*
 * Intercepts the DocumentMapClose print command from a print control hosted in a tab page and
 * responds by removing every page of that page's tab control, one page at a time from index 0.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraTab;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sytebex.UI.Reporting.Infrastructure
{
    public class CloseAllReportsCommandHandler : ICommandHandler
    {
        public virtual bool CanHandleCommand(PrintingSystemCommand command, IPrintControl control)
        {
            return command == PrintingSystemCommand.DocumentMapClose;
        }

        /// <summary>
        /// The command is marked handled as soon as it matches, even when the control is not inside
        /// a tab page; control must be a PrintControl or the cast throws.
        /// </summary>
        public virtual void HandleCommand(PrintingSystemCommand command, object[] args, IPrintControl control, ref bool handled)
        {
            if (!CanHandleCommand(command, control))
                return;

            handled = true;

            var parent = ((PrintControl)control).Parent as XtraTabPage;
            if (parent != null)
            {
                var tabControl = parent.TabControl;
                if (tabControl != null)
                {
                    while (tabControl.TabPages.Count > 0)
                    {
                        var tabPage = tabControl.TabPages[0];
                        if (tabPage != null)
                            tabControl.TabPages.Remove(tabPage, true);
                    }
                }
            }
        }
    }
}
