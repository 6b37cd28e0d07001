/*
 * Two-button up/down control that turns each button click into one Clicked event carrying the
 * matching Direction.
 */
using System;

namespace CyriRel.UI.Controls
{
    public partial class UserControlListController : DevExpress.XtraEditors.XtraUserControl
    {
        public event Clicked Clicked;

        public UserControlListController()
        {
            InitializeComponent();

            ButtonUp.Click += ButtonUp_Click;
            ButtonDown.Click += ButtonDown_Click;
        }

        protected void OnClicked(Direction direction)
        {
            // Copying the delegate to a local first means an unsubscribe from another thread
            // between the null check and the call cannot cause a null invocation.
            Clicked handler = Clicked;
            if (handler != null) handler(this, new ClickedArgs { Direction = direction });
        }

        private void ButtonDown_Click(object sender, EventArgs e)
        {
            OnClicked(Direction.Down);
        }

        private void ButtonUp_Click(object sender, EventArgs e)
        {
            OnClicked(Direction.Up);
        }
    }
}
