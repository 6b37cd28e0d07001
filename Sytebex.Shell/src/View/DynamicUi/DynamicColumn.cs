/*
 * Rewrites a grid column's caption and display format from project settings each time UpadateInUi
 * runs. The caption is rebuilt from the text captured at construction plus a unit suffix and an
 * optional currency suffix. The format comes from the first matching Options flag, with the unit's
 * own format as the last fallback. The changes are bracketed by BeginInit and EndInit on the view
 * and the grid control.
 */
using System;
using DevExpress.XtraGrid.Columns;
using Sytebex.Data.Model;
using Sytebex.Shell.Utils;

namespace Sytebex.Shell.View.DynamicUi
{
    public class DynamicColumn : AbstractDynamicUiControl
    {
        [Flags]
        public enum Mode
        {
            None = 0,
            PostfixInParenthesis = 1,
            CurrencySymbol = 2,
            DefaultNumericDisplayFormat = 4,
            CurrencyDisplayFormat = 8,
            DateDisplayFormat = 16,
            PercentDisplayFormat = 32,
            MonthDisplayFormat = 64,
        }

        private readonly GridColumn _control;
        /// <summary>
        /// Caption captured at construction; every update starts from it, so suffixes never pile up
        /// over repeated calls.
        /// </summary>
        private readonly string _initialName;

        public DynamicColumn(object uiControl) : base(uiControl)
        {
            _control = (GridColumn)uiControl;
            _initialName = _control.Caption;
            Options = Mode.None;
        }

        public Mode Options { get; set; }

        public override void UpadateInUi(ProjectSettings settings)
        {
            _control.View.GridControl.BeginInit();
            _control.View.BeginInit();

            var postfix = GetPostfixFromUnitMode(settings);
            var displayFormat = GetDisplyFormatFromUnitMode(settings);
            if (Options.Has(Mode.CurrencySymbol))
            {
                // Example: initial caption Area, area symbol m² and currency € give m² €, then "
                // m² €" after the leading space is added, so the caption reads Area m² €. With no
                // unit, the format already yields a leading space, and the caption ends as Area,
                // two spaces and €.
                postfix = string.Format("{0} {1}", postfix, settings.CurrencySymbol);
            }

            if (!string.IsNullOrEmpty(postfix))
            {
                postfix = string.Format(" {0}", postfix);
            }

            _control.Caption = _initialName + postfix;
            // Only the first matching flag applies, in the order default numeric, currency, date,
            // month, percent. The unit format is used last, and with no flag and no unit format
            // the column's format is left as it was.
            if (Options.Has(Mode.DefaultNumericDisplayFormat))
            {
                _control.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                // When the unit has a format, it wins over the settings default in this mode.
                if (!string.IsNullOrEmpty(displayFormat))
                {
                    _control.DisplayFormat.FormatString = displayFormat;
                }
                else
                {
                    _control.DisplayFormat.FormatString = settings.DefaultDisplayFormat;
                }
            }
            else if (Options.Has(Mode.CurrencyDisplayFormat))
            {
                _control.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                _control.DisplayFormat.FormatString = settings.CurrencyDisplayFormat;
            }
            else if (Options.Has(Mode.DateDisplayFormat))
            {
                _control.DisplayFormat.FormatString = settings.DateDisplayFormat;
                _control.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            }
            else if (Options.Has(Mode.MonthDisplayFormat))
            {
                _control.DisplayFormat.FormatString = settings.MonthDisplayFormat;
                _control.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                // Month columns also get a fixed width of 100 on every update.
                _control.Width = 100;
            }
            else if (Options.Has(Mode.PercentDisplayFormat))
            {
                _control.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                _control.DisplayFormat.FormatString = settings.PercentDisplayFormat;
            }
            else if(!string.IsNullOrEmpty(displayFormat))
            {
                _control.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                _control.DisplayFormat.FormatString = displayFormat;
            }

            _control.View.GridControl.EndInit();
            _control.View.EndInit();
        }
    }
}
