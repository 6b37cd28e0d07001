/*
 * Applies a display format from project settings to a text editor each time UpadateInUi runs. The
 * first matching Options value picks a settings format; otherwise the unit's display format is
 * used. With neither, the editor's format is left unchanged. Unlike the other wrappers, it never
 * changes text or captions.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Sytebex.Data.Model;
using Sytebex.Shell.Utils;

namespace Sytebex.Shell.View.DynamicUi
{
    public class DynamicTextEdit : AbstractDynamicUiControl
    {
        public enum Mode
        {
            None = 0,
            DefaultNumericDisplayFormat = 1,
            CurrencyDisplayFormat = 2,
            DateDisplayFormat = 4,
            PercentDisplayFormat = 8,

        }

        private readonly TextEdit _control;

        public DynamicTextEdit(object uiControl) : base(uiControl)
        {
            _control = uiControl as TextEdit;
            Options = Mode.None;
        }

        public Mode Options { get; set; }

        public override void UpadateInUi(ProjectSettings settings)
        {
            // Despite its name, this holds the unit's display format, not a suffix.
            var postfix = GetDisplyFormatFromUnitMode(settings);

            // Checks run in the order default numeric, currency, date, percent, so a combined
            // value takes the first match.
            if (Options.Has(Mode.DefaultNumericDisplayFormat))
            {
                _control.Properties.DisplayFormat.FormatString = settings.DefaultDisplayFormat;
                _control.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            }
            else if (Options.Has(Mode.CurrencyDisplayFormat))
            {
                _control.Properties.DisplayFormat.FormatString = settings.CurrencyDisplayFormat;
                _control.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            }
            else if (Options.Has(Mode.DateDisplayFormat))
            {
                _control.Properties.DisplayFormat.FormatString = settings.DateDisplayFormat;
                _control.Properties.DisplayFormat.FormatType = FormatType.DateTime;
            }
            else if (Options.Has(Mode.PercentDisplayFormat))
            {
                _control.Properties.DisplayFormat.FormatString = settings.PercentDisplayFormat;
                _control.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            }
            else if (!string.IsNullOrEmpty(postfix))
            {
                // Only this fallback turns on UseMaskAsDisplayFormat; the settings-based branches
                // leave that setting as it was.
                _control.Properties.Mask.UseMaskAsDisplayFormat = true;
                _control.Properties.DisplayFormat.FormatType = FormatType.Numeric;
                _control.Properties.DisplayFormat.FormatString = postfix;
            }
        }
    }
}
