/*
 * Adds WinForms helpers that run actions on a control's UI thread and center a control inside its
 * parent's client area.
 */
namespace Sytebex.UI.Infrastructure.Extensions {
	using System;
	using System.Windows.Forms;
	public static class ControlExtensions {
		public static void Invoke(this Control control, Action action) {
			// Marshals synchronously only when called from another thread; on the UI thread the
			// action runs inline.
			if (control.InvokeRequired) {
				control.Invoke((Delegate) action);
			}
			else {
				action();
			}
		}
		public static void BeginInvoke(this Control control, Action action) {
			control.BeginInvoke((Delegate) action);
		}
		public static void Center(this Control control) {
			var parent = control.Parent;
			parent.SuspendLayout();
			CenterHorizontally(control);
			CenterVertically(control);
			parent.ResumeLayout();
		}
		public static void CenterHorizontally(this Control control) {
			var parent = control.Parent;
			var bounds = parent.ClientRectangle;
			// With client width 300 and control width 100, Left becomes 100; a control wider than
			// the client area gets a negative offset.
			control.Left = (bounds.Width - control.Width)/2;
		}
		public static void CenterVertically(this Control control) {
			var parent = control.Parent;
			var bounds = parent.ClientRectangle;
			control.Top = (bounds.Height - control.Height)/2;
		}
	}
}
