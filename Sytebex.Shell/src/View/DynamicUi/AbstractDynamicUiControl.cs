/*
 * Base for wrappers around a DevExpress control that derive a unit suffix and a display format
 * from ProjectSettings; subclasses call the two helpers from UpadateInUi and apply the results to
 * their own control.
 */
using Sytebex.Data.Model;

namespace Sytebex.Shell.View.DynamicUi
{
    public abstract class AbstractDynamicUiControl
    {
        protected AbstractDynamicUiControl(object uiControl)
        {
            UiControl = uiControl;
            // While Unit stays None, both helpers return an empty string, so subclasses fall back
            // to their own options.
            Unit = DynamicUiControlUnitMode.None;
        }

        public object UiControl { get; private set; }
        public DynamicUiControlUnitMode Unit { get; set; }
        public Unit CustomUnit { get; set; }

        public abstract void UpadateInUi(ProjectSettings settings);

        /// <summary>
        /// AreaUnit mode reads the symbol from the settings passed in. CustomUnit mode reads the
        /// CustomUnit property and yields an empty string while it is null.
        /// </summary>
        protected virtual string GetPostfixFromUnitMode(ProjectSettings settings)
        {
            var postfix = "";
            switch (Unit)
            {
                case DynamicUiControlUnitMode.AreaUnit:
                    postfix = settings.AreaUnit.Symbol;
                    break;
                case DynamicUiControlUnitMode.CustomUnit:
                    if (CustomUnit != null)
                    {
                        postfix = CustomUnit.Symbol;
                    }
                    break;
            }
            return postfix;
        }

        /// <summary>
        /// Same switch as the postfix helper, but it returns the unit's DisplayFormat instead of
        /// its Symbol.
        /// </summary>
        protected string GetDisplyFormatFromUnitMode(ProjectSettings settings)
        {
            var displayFormat = "";
            switch (Unit)
            {
                case DynamicUiControlUnitMode.AreaUnit:
                    displayFormat = settings.AreaUnit.DisplayFormat;
                    break;
                case DynamicUiControlUnitMode.CustomUnit:
                    if (CustomUnit != null)
                    {
                        displayFormat = CustomUnit.DisplayFormat;
                    }
                    break;
            }
            return displayFormat;
        }
    }
}
