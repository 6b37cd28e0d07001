// Written from its callers (chart holders, views, settings): clipboard and dialog calls run on an STA thread.
namespace Sytebex.UI.Infrastructure.Utils {
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows.Forms;
	public static class ThreadUtils {
		[DllImport("user32.dll")]
		static extern bool SetForegroundWindow(IntPtr hWnd);
		[DllImport("user32.dll")]
		static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
		const int SW_RESTORE = 9;
		/// <summary>
		/// Runs the action on the calling thread when it is STA, else on a new STA thread, and waits.
		/// </summary>
		public static void RunInSTAthread(Action action) {
			if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA) {
				action();
				return;
			}
			Exception error = null;
			var thread = new Thread(() => {
				try {
					action();
				}
				catch (Exception e) {
					error = e;
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (error != null)
				throw error;
		}
		public static void CopyToClipBoard(string text) {
			if (string.IsNullOrEmpty(text))
				return;
			RunInSTAthread(() => Clipboard.SetText(text));
		}
		public static void CopyToClipBoard(Image image) {
			if (image == null)
				return;
			RunInSTAthread(() => Clipboard.SetImage(image));
		}
		public static void ClearClipBoard() {
			RunInSTAthread(Clipboard.Clear);
		}
		/// <summary>
		/// Shows the dialog owned by the window of the given handle.
		/// </summary>
		public static DialogResult ShowDialogInSTAthread(CommonDialog dialog, IntPtr ownerHandle) {
			var result = DialogResult.None;
			RunInSTAthread(() => result = dialog.ShowDialog(new OwnerWindow(ownerHandle)));
			return result;
		}
		/// <summary>
		/// Restores the process's main window and brings it to the front.
		/// </summary>
		public static void BringMainWindowToFront(Process process) {
			if (process == null || process.HasExited)
				return;
			var handle = process.MainWindowHandle;
			if (handle == IntPtr.Zero)
				return;
			ShowWindow(handle, SW_RESTORE);
			SetForegroundWindow(handle);
		}
		class OwnerWindow : IWin32Window {
			public OwnerWindow(IntPtr handle) {
				this.Handle = handle;
			}
			public IntPtr Handle { get; }
		}
	}
}
