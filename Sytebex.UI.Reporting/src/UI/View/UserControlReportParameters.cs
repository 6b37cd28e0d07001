using DevExpress.XtraEditors;

namespace Sytebex.UI.Reporting.UI.View
{
    /// <summary>
    /// Base of the report parameter blocks. It keeps the application setting that lets the mouse
    /// wheel scroll radio groups and drop-downs, and tells the block each time it is set, so the
    /// block can pass it on to its own editors.
    /// </summary>
    public class UserControlReportParameters : XtraUserControl
    {
        private bool mouseWheelScrollsRadiosAndDropdowns;

        public bool MouseWheelScrollsRadiosAndDropdowns
        {
            get { return mouseWheelScrollsRadiosAndDropdowns; }
            set
            {
                mouseWheelScrollsRadiosAndDropdowns = value;
                MouseWheelScrollsChanged();
            }
        }

        /// <summary>
        /// Blocks override this to set AllowMouseWheel on their editors from
        /// MouseWheelScrollsRadiosAndDropdowns.
        /// </summary>
        protected virtual void MouseWheelScrollsChanged()
        {
        }
    }
}
