/*
 * Keeps a list of dynamic UI wrappers and pushes project settings to each one, so captions and
 * display formats follow the current settings. Wrappers are added through RegisterControl or the
 * column helpers, and UpdateUi later walks the list in registration order.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using Sytebex.Data.Model;

namespace Sytebex.Shell.View.DynamicUi
{
    public abstract class AbstractDynamicUiContainer
    {
        /// <summary>
        /// Registration order is update order, and the same wrapper or control can be registered
        /// more than once.
        /// </summary>
        private readonly List<AbstractDynamicUiControl> _registeredControls = new List<AbstractDynamicUiControl>();

        public void UpdateUi(ProjectSettings settings)
        {
            foreach (var control in _registeredControls)
            {
                control.UpadateInUi(settings);
            }
        }

        public void RegisterControl(AbstractDynamicUiControl contol)
        {
            _registeredControls.Add(contol);
        }

        public AbstractDynamicUiControl GetFromDevExpressControl(object uiContol)
        {
            // Uses == on object, which is reference equality, and returns the first wrapper
            // registered for that control, or null if there is none.
            return _registeredControls.FirstOrDefault(item => item.UiControl == uiContol);
        }

        public void RegisterDateTimeColumn(GridColumn gridColumn)
        {
            var newItem = new DynamicColumn(gridColumn) { Options = DynamicColumn.Mode.DateDisplayFormat };
            RegisterControl(newItem);
        }

        public void RegisterMonthColumn(GridColumn gridColumn)
        {
            var newItem = new DynamicColumn(gridColumn) { Options = DynamicColumn.Mode.MonthDisplayFormat };
            RegisterControl(newItem);
        }
    }
}
