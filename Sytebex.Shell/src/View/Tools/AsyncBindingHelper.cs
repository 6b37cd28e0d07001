// AsyncBindingHelper: the binding SiteView adds for the floor area that lives on its record view model, written from that caller.
using System.Windows.Forms;

namespace Sytebex.Shell.View.Tools
{
    public static class AsyncBindingHelper
    {
        /// <summary>
        /// A binding of the control's property to the data source's member that writes each change
        /// back at once. The control keeps only the binding; nothing else holds the data source for
        /// it.
        /// </summary>
        public static Binding GetWeakBinding(Control control, string propertyName, object dataSource, string dataMember)
        {
            return new Binding(propertyName, dataSource, dataMember, false, DataSourceUpdateMode.OnPropertyChanged);
        }
    }
}
