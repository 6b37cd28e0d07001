using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Sytebex.UI.Infrastructure.Utils;

namespace CyriRel.UI.Controls
{
	/// <summary>
	/// after the inspiration from the collapsible contol here :
	/// http://www.codeproject.com/KB/webforms/collapsible_panel.aspx
	/// 
	/// note:  Added a header labels to the panel
	/// 
	/// This control is a composite of a designable panel,  a button, a label, and a bunch of code to load
	/// them into a container control with a placeholder attribute set in the designer.
	/// 
	/// it is intended to be used with the Panel Designer which lets you place controls in the panel as
	/// if it were on the Visual Studio designer surface.
	/// </summary>
	[System.ComponentModel.Designer(typeof(PanelHolderDesigner))]
	[ToolboxItem(true)]
	public partial class CollapsiblePanel : UserControl, IPanelHolder
	{
		#region Constructors
		/// <summary>
		/// default constructor - install the control with
		/// pointers to the header and text controls
		/// </summary>
		public CollapsiblePanel()
		{
			InitializeComponent();
			_expandCollapse.Click += new EventHandler(_expandCollapse_Click);
		}

		/// <summary>
		/// Each click flips the state.
		/// </summary>
		void _expandCollapse_Click(object sender, EventArgs e)
		{
			IsCollapsed = !IsCollapsed;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Public method to get or set whether the panel is collapsed
		/// </summary>
		public bool IsCollapsed
		{
			get
			{

				// Visible also reads false while this control or a parent is hidden, so
				// IsCollapsed reports true then.
				return !_panel.Visible;
			}
			set
			{
				this._panel.Visible = !value;
			}
		}

		/// <summary>
		/// Report the text in the header.
		/// </summary>
		public override string Text
		{
			// The text lives in the header label, not in the control itself.
			get { return _label.Text; }
			set { _label.Text = value; }
		}

		/// <summary>
		/// The container that designer-placed children go into.
		/// </summary>
		public Panel Panel
		{
			get { return this._panel; }
		}
		#endregion
	}
}
