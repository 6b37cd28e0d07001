/*
 * Appends a unit or currency suffix to a label's original text whenever project settings are
 * pushed, optionally wrapping the suffix in parentheses.
 */
using System;
using DevExpress.XtraEditors;
using Sytebex.Data.Model;
using Sytebex.Shell.Utils;

namespace Sytebex.Shell.View.DynamicUi
{
    public class DynamicLabel : AbstractDynamicUiControl
    {
        [Flags]
        public enum Mode
        {
            None = 0,
            PostfixInParenthesis = 1,
            CurrencySymbol = 2,
           
        }

        private readonly LabelControl _control;
        private readonly string _initialName;

        public DynamicLabel(object uiControl) : base(uiControl)
        {
            _control = (LabelControl)uiControl;
            _initialName = _control.Text;
            Options = Mode.None;
        }

        public Mode Options { get; set; }

        public override void UpadateInUi(ProjectSettings settings)
        {
            // The currency flag replaces the unit suffix rather than adding to it. Example: text
            // Price, currency € and PostfixInParenthesis give Price (€); with an empty suffix the
            // text goes back to Price.
            var postfix = Options.Has(Mode.CurrencySymbol) ? settings.CurrencySymbol : GetPostfixFromUnitMode(settings);
            if(Options.Has(Mode.PostfixInParenthesis) && !string.IsNullOrEmpty(postfix))
            {
                postfix = "(" + postfix + ")";
            }
            if (!string.IsNullOrEmpty(postfix))
            {
                postfix = " " + postfix;
            }
            _control.Text = _initialName + postfix;
        }

     
    }
}
