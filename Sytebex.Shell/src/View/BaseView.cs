// Written from its users: every editor and page of the shell derives from it, and the main form's designer sets EditorType on each.
using DevExpress.XtraEditors;

namespace Sytebex.Shell.View
{
    /// <summary>
    /// Base of the shell's views: a user control that knows which editor it is.
    /// </summary>
    public class BaseView : XtraUserControl
    {
        /// <summary>
        /// The editor this view stands for; None for the pages that edit no tree item.
        /// </summary>
        public EditorNavigationState EditorType { get; set; }
    }
}
