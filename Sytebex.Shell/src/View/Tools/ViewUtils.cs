/*
 * Gathers static WinForms and DevExpress helpers that views call directly: screen scaling read
 * through GDI, redraw suspension, data binding of editors to a record's properties, modal loading
 * and progress screens around work, and per-user folder settings kept in the current user's
 * registry. The loading helpers share static state: one FadeForm overlay is reused by every call,
 * and TokenSource is non-null only while DoInLoadingFormWithCancelation runs. Each DoInLoadingForm
 * variant shows the splash, runs the action, then closes the splash in a finally block, so showing
 * and closing stay paired even when the action throws. The registry getters fall back to computed
 * defaults and write some of them back, so later calls read the stored value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;

using Microsoft.Win32;

using Sytebex.BusinessLogic;

namespace Sytebex.Shell.View.Tools {
    public static class ViewUtils {

        /// <summary>
        /// Window message that switches a window's redrawing off (wParam 0) or back on (wParam 1);
        /// BeginControlUpdate and EndControlUpdate send it.
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;

        /// <summary>
        /// Set to a fresh source only for the duration of DoInLoadingFormWithCancelation and reset
        /// to null afterwards and by DoInLoadingForm; code holding it at that time can call Cancel
        /// to stop the wait.
        /// </summary>
        public static System.Threading.CancellationTokenSource TokenSource;

        /// <summary>
        /// Single overlay shared by all loading calls; ShowLoadinfForm sizes and places it over the
        /// main form and uses it as the splash parent.
        /// </summary>
        public static Form FadeForm { get; set; } = new FadedForm();

        /// <summary>
        /// False when FadeForm is null; an overlay shown with opacity 0 still counts as visible.
        /// </summary>
        public static bool isFadeFormVisible {
            get {
                return FadeForm?.Visible ?? false;
            }
        }

        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        /// <summary>
        /// Index values passed to GetDeviceCaps: vertical resolution as the program sees it, the
        /// desktop's physical vertical resolution, and logical pixels per inch vertically.
        /// </summary>
        public enum DeviceCap {
            VERTRES = 10,
            DESKTOPVERTRES = 117,

            LOGPIXELSY = 90
        }

        /// <summary>
        /// The value for Display Scaling -> Change the size of text, apps, and other items -> displayed as a percentage.
        /// </summary>
        /// <returns>These values coesponds to the % which you can find in the controll panle. One of the possible value is 1.25 for 125%.</returns>
        public static double DisplayScalingFactor() {
            // Compares physical and logical heights: 2160 physical over 1728 logical gives 1.25.
            // When they match, the LOGPIXELSY ratio is used instead, so 120 dpi gives 120 / 96 =
            // 1.25.
            // Mono's gdi32 (libgdiplus) has no GetDeviceCaps; there the screen is not scaled
            // behind the program's back, so the screen's DPI alone gives the scale.
            if (Type.GetType("Mono.Runtime") != null)
                using (var screenGraphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
                    return screenGraphics.DpiY / 96.0f;
            int realScreenHeight, logicalScreenHeight, logicalDpiY;
            using (var screen = System.Drawing.Graphics.FromHwnd(IntPtr.Zero)) {
                IntPtr desktop = screen.GetHdc();
                realScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.DESKTOPVERTRES);
                logicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.VERTRES);
                logicalDpiY = GetDeviceCaps(desktop, (int)DeviceCap.LOGPIXELSY);
                // The device context is given back before the Graphics is disposed.
                screen.ReleaseHdc(desktop);
            }

            float ScreenScalingFactor1 = (float)realScreenHeight / (float)logicalScreenHeight;
            float ScreenScalingFactor2 = (float)logicalDpiY / 96.0f;

            return ScreenScalingFactor1 > 1 ? ScreenScalingFactor1 : ScreenScalingFactor2;
        }

        /// <summary>
        /// Scales a design-time pixel size to the current screen and truncates toward negative
        /// infinity: 100 at factor 1.25 gives 125, and 15 gives 18.75, which becomes 18.
        /// </summary>
        public static int AlignToDisplayScalingFactor(double value) {
            var factor = DisplayScalingFactor();
            return (int)Math.Floor(value * factor);
        }

        /// <summary>
        /// Stops the control from repainting until EndControlUpdate is called on it; reading Handle
        /// creates the window handle if it does not exist yet.
        /// </summary>
        public static void BeginControlUpdate(Control control) {
            Message msgSuspendUpdate = Message.Create(control.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
            NativeWindow window = NativeWindow.FromHandle(control.Handle);
            window.DefWndProc(ref msgSuspendUpdate);
        }

        /// <summary>
        /// Turns redrawing back on, then invalidates and refreshes at once, because paint requests
        /// made while redraw was off were not drawn and the control would otherwise show stale
        /// content.
        /// </summary>
        public static void EndControlUpdate(Control control) {
            IntPtr wparam = new IntPtr(1);
            Message msgResumeUpdate = Message.Create(control.Handle, WM_SETREDRAW, wparam, IntPtr.Zero);
            NativeWindow window = NativeWindow.FromHandle(control.Handle);
            window.DefWndProc(ref msgResumeUpdate);
            control.Invalidate();
            control.Refresh();
        }

        /// <summary>
        /// Clears both borders, switches to the flat style with the default look and feel turned
        /// off so the skin cannot bring a border back, and hides the tab headers, leaving only the
        /// page content.
        /// </summary>
        public static void TrueRemovalOfTabControlBorder(XtraTabControl tabControl) {
            tabControl.BorderStyle = BorderStyles.NoBorder;
            tabControl.BorderStylePage = BorderStyles.NoBorder;
            tabControl.LookAndFeel.Style = LookAndFeelStyle.Flat;
            tabControl.LookAndFeel.UseDefaultLookAndFeel = false;
            tabControl.ShowTabHeader = DefaultBoolean.False;
        }

        /// <summary>
        /// The popup shows one column bound to a "Name" field with no header or footer; every call
        /// adds another column and another display-text handler, so each editor should be bound
        /// once.
        /// </summary>
        public static void BindComboBox(this LookUpEdit lookupEdit, object dataSource, string displayMember, string valueMember) {
            lookupEdit.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            lookupEdit.Properties.DataSource = dataSource;
            lookupEdit.Properties.DisplayMember = displayMember;
            lookupEdit.Properties.ValueMember = valueMember;

            lookupEdit.CustomDisplayText += LookUpEdit_CustomDisplayText;

            lookupEdit.Properties.ShowHeader = false;
            lookupEdit.Properties.ShowFooter = false;
            lookupEdit.Properties.DropDownRows = 10;
            lookupEdit.Properties.PopupFormMinSize = new Size(10, 0);
        }

        /// <summary>
        /// The editor's EditValue is bound to propertyName on the record, and with
        /// OnPropertyChanged the record updates as soon as the value changes rather than on
        /// validation; ValueMember is left as it was, and the overload below sets it after the
        /// binding.
        /// </summary>
        public static void BindComboBox(this LookUpEdit lookupEdit, object masterRecordBinding, object dataSource, string propertyName) {
            lookupEdit.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            lookupEdit.Properties.DataSource = dataSource;
            lookupEdit.Properties.DisplayMember = "Name";
            lookupEdit.DataBindings.Add("EditValue", masterRecordBinding, propertyName, false, DataSourceUpdateMode.OnPropertyChanged);
            lookupEdit.CustomDisplayText += LookUpEdit_CustomDisplayText;

            lookupEdit.Properties.ShowHeader = false;
            lookupEdit.Properties.ShowFooter = false;
            lookupEdit.Properties.DropDownRows = 10;
            lookupEdit.Properties.PopupFormMinSize = new Size(10, 0);
        }

        /// <summary>
        /// Runs the binding first and only then sets ValueMember.
        /// </summary>
        public static void BindComboBox(this LookUpEdit lookupEdit, object masterRecordBinding, object dataSource, string propertyName, string valueMember) {
            BindComboBox(lookupEdit, masterRecordBinding, dataSource, propertyName);
            lookupEdit.Properties.ValueMember = valueMember;
        }
        /// <summary>
        /// Binds EditValue to the record's property, updating the record as soon as the box
        /// changes.
        /// </summary>
        public static void BindCheckBox(this CheckEdit checkEdit, object masterRecordBinding, string propertyName) {
            checkEdit.DataBindings.Add("EditValue", masterRecordBinding, propertyName, false, DataSourceUpdateMode.OnPropertyChanged);
        }
        /// <summary>
        /// Same as the previous overload, but the editor property to bind is named by
        /// checkEditProp.
        /// </summary>
        public static void BindCheckBox(this CheckEdit checkEdit, string checkEditProp, object masterRecordBinding, string propertyName) {
            checkEdit.DataBindings.Add(checkEditProp, masterRecordBinding, propertyName, false, DataSourceUpdateMode.OnPropertyChanged);
        }

        public static void BindSpinEdit(SpinEdit spinEdit, object masterRecordBinding, string propertyName) {
            spinEdit.DataBindings.Add("Value", masterRecordBinding, propertyName, false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// convertHandler is attached to the binding's Parse event, so it converts the editor's
        /// value before it is written to the record.
        /// </summary>
        public static void BindSpinEdit(SpinEdit spinEdit, object masterRecordBinding, string propertyName, ConvertEventHandler convertHandler) {
            spinEdit.DataBindings.Add("Value", masterRecordBinding, propertyName, false, DataSourceUpdateMode.OnPropertyChanged).Parse += convertHandler;
        }

        /// <summary>
        /// Binds the selected position, not the item value, so the record's property holds an
        /// index.
        /// </summary>
        public static void BindRadioGroup(RadioGroup radioGroup, object masterRecordBinding, string propertyName) {
            radioGroup.DataBindings.Add("SelectedIndex", masterRecordBinding, propertyName, false, DataSourceUpdateMode.OnPropertyChanged);
        }

        #region LookUpEdit_CustomDisplayText
        /// <summary>
        /// A null EditValue keeps the default text; a key with no matching row in the data source
        /// shows empty text instead of the raw key.
        /// </summary>
        private static void LookUpEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e) {
            var lookuped = sender as LookUpEdit;

            if (lookuped.EditValue == null) {
                return;
            }

            var editedObject = lookuped.Properties.GetDataSourceRowByKeyValue(lookuped.EditValue);
            if (editedObject == null) {
                e.DisplayText = null;
            }
        }
        #endregion LookUpEdit_CustomDisplayText

        /// <summary>
        /// Looks up the compiled MainResource resources in this assembly.
        /// </summary>
        private static readonly ResourceManager _resourceManager = new ResourceManager("Sytebex.Shell.Resources.MainResource", Assembly.GetExecutingAssembly());

        /// <summary>
        /// A missing key gives null; a resource that is not a bitmap makes the cast throw.
        /// </summary>
        public static Bitmap GetResImage(string keyName) {
            return (Bitmap)_resourceManager.GetObject(keyName);
        }

        /// <summary>
        /// Walks the whole control tree depth first: editor containers at each level get the
        /// manager, and every child, containers included, is then visited in turn.
        /// </summary>
        public static void SetMenuManager(Control control, IDXMenuManager menuManager) {
            foreach (var container in control.Controls.OfType<EditorContainer>()) {
                container.MenuManager = menuManager;
            }
            foreach (var c in control.Controls.OfType<Control>()) {
                SetMenuManager(c, menuManager);
            }
        }

        public static void DoInLoadingForm(Action action) {
            DoInLoadingForm(action, null, false, 0);
        }

        public static void DoInLoadingForm(Action action, string description) {
            DoInLoadingForm(action, description, false, 0);
        }

        public static void DoInLoadingForm(Action action, string description, bool doFormFading) {
            DoInLoadingForm(action, description, doFormFading, 0);
        }

        /// <summary>
        /// The action runs synchronously on the calling thread with no cancellation source.
        /// waitBeforeCLoseForm is in milliseconds, and DoEvents processes pending messages before
        /// the splash closes; an exception from the action still closes the splash and then
        /// propagates.
        /// </summary>
        public static void DoInLoadingForm(Action action, string description, bool doFormFading, int waitBeforeCLoseForm) {
            try {
                TokenSource = null;
                ShowLoadinfForm(description, doFormFading);

                action.Invoke();

                if (waitBeforeCLoseForm > 0) {
                    System.Threading.Thread.Sleep(waitBeforeCLoseForm);
                }
                System.Windows.Forms.Application.DoEvents();
            } finally {
                CloseLoadinfForm();
            }
        }

        /// <summary>
        /// The action runs on a dedicated long-running thread while the caller waits on the token.
        /// Cancelling makes Wait throw OperationCanceledException, which is swallowed so the splash
        /// closes at once, even though the action itself does not watch the token and may keep
        /// running; an exception thrown by the action comes out of Wait as an AggregateException
        /// and propagates after the finally block.
        /// </summary>
        public static void DoInLoadingFormWithCancelation(Action action, string description, Point splashLocation) {
            try {
                TokenSource = new System.Threading.CancellationTokenSource();
                var token = TokenSource.Token;
                ShowLoadinfForm(description, false, splashLocation);
                var task = System.Threading.Tasks.Task.Factory.StartNew(() => {
                    try {
                        // Covers cancellation requested between StartNew and the delegate
                        // starting.
                        if (token.IsCancellationRequested) {
                            token.ThrowIfCancellationRequested();
                        }
                        action.Invoke();
                    }
                    catch (OperationCanceledException) {
                    }
                }, token,
                System.Threading.Tasks.TaskCreationOptions.LongRunning, System.Threading.Tasks.TaskScheduler.Default);
                try {
                    task.Wait(token);
                }
                catch (OperationCanceledException) {
                }
                System.Windows.Forms.Application.DoEvents();
            } finally {
                CloseLoadinfForm();
                TokenSource = null;
            }
        }

        /// <summary>
        /// An empty point means no manual position, so the splash uses its default position.
        /// </summary>
        private static void ShowLoadinfForm(string description, bool doFormFading) {
            var splashLocation = Point.Empty;
            ShowLoadinfForm(description, doFormFading, splashLocation);
        }

        /// <summary>
        /// When layered windows are supported, the overlay covers the main form and becomes the
        /// splash parent; opacity 0.15 dims the window, while 0 keeps the overlay present but
        /// invisible. If placing the overlay throws before the parent is swapped, the splash falls
        /// back to the main form as parent.
        /// </summary>
        private static void ShowLoadinfForm(string description, bool doFormFading, Point splashLocation) {
            Form parentForm = Application.WinFormsContainer.MainForm;
            LoadingForm frmLoading;

            if (OSFeature.Feature.IsPresent(OSFeature.LayeredWindows)) {
                if (doFormFading) {
                    FadeForm.Opacity = 0.15;
                } else {
                    FadeForm.Opacity = 0;
                }

                try {
                    FadeForm.Width = Application.WinFormsContainer.MainForm.Width;
                    FadeForm.Height = Application.WinFormsContainer.MainForm.Height;
                    FadeForm.Show();
                    FadeForm.SetDesktopLocation(parentForm.DesktopLocation.X, parentForm.DesktopLocation.Y);
                    parentForm = FadeForm;
                }
                catch (Exception) { }
            }

            // ShowForm is given only the form type, so the text travels through the static
            // LoadingForm.ProcessDescription, and it must be set before the form is shown.
            if (string.IsNullOrEmpty(description)) {
                LoadingForm.ProcessDescription = Resources.Strings.ViewUtils_DoInLoadingForm_Processing;
            } else {
                LoadingForm.ProcessDescription = description;
            }

            // splashLocation is treated as the splash's centre; a temporary instance supplies the
            // size used to shift it to the top-left corner. A centre of (800, 450) with a 400 by
            // 100 form gives (600, 400).
            if (!splashLocation.IsEmpty) {
                frmLoading = new LoadingForm();
                splashLocation.X -= frmLoading.Width / 2;
                splashLocation.Y -= frmLoading.Height / 2;
                SplashScreenManager.ShowForm(parentForm, typeof(LoadingForm), false, false, false, SplashFormStartPosition.Manual, splashLocation);               
            } else {
                SplashScreenManager.ShowForm(parentForm, typeof(LoadingForm), false, false, false);
            }
        }

        /// <summary>
        /// Closes the splash through the same parent it was shown with, the overlay when it is
        /// visible and otherwise the main form, and only then hides the overlay.
        /// </summary>
        private static void CloseLoadinfForm() {
            if (isFadeFormVisible) {
                SplashScreenManager.CloseForm(false, 0, FadeForm, true);
            } else {
                SplashScreenManager.CloseForm(false, 0, Application.WinFormsContainer.MainForm, true);
            }
            if (isFadeFormVisible) {
                FadeForm.Hide();
            }
        }

        /// <summary>
        /// Blocks the caller in a modal ProgressForm while the action runs on a pool thread; must
        /// be called from the UI thread so the continuation is scheduled on its synchronization
        /// context. An exception thrown by the action is rethrown to the caller once the form has
        /// closed.
        /// </summary>
        public static void RunWithProgress(string description, Action<IProgress, System.Threading.CancellationToken, Dictionary<string, object>> action, Dictionary<string, object> parameters, IWin32Window owner = null) {
            var tokenSource = new System.Threading.CancellationTokenSource();
            var progress = new ProgressWorker(tokenSource);
            var progressForm = new ProgressForm { ViewModel = progress };
            progressForm.SetDescription(description);
            Exception failure = null;
            // A token that is already cancelled stops the delegate from running at all; the
            // continuation still runs, so the form still closes.
            System.Threading.Tasks.Task.Factory.StartNew(
                    () => {
                        action(progress, tokenSource.Token, parameters);
                    },
                    tokenSource.Token)
                .ContinueWith(x => {
                    // InnerException unwraps the AggregateException to the action's own exception;
                    // a cancelled task has no Exception, so failure stays null.
                    failure = x.Exception?.InnerException;
                    // Runs on the UI thread from ShowDialog's message loop, so the form's handle
                    // exists by then even when the task ends at once.
                    if (progressForm.IsHandleCreated) {
                        progressForm.BeginInvoke(() => {
                            progressForm.Close();
                        });
                    }
                }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
            progressForm.ShowDialog(owner);
            // Rethrows with the stack trace from the pool thread rather than the one from this
            // line.
            if (failure != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>
        /// Requires a selection: SelectedIndex -1 makes the indexer throw.
        /// </summary>
        public static object GetSelectedObjectFromRadioBox(this RadioGroup radioGroup) {
            return radioGroup.Properties.Items[radioGroup.SelectedIndex].Value;
        }

        public static string GetSelectedCaptionFromRadioBox(this RadioGroup radioGroup) {
            return radioGroup.Properties.Items[radioGroup.SelectedIndex].Description;
        }

        /// <summary>
        /// Linear search using the items' own Equals; the first match wins, and no match sets -1,
        /// which clears the selection.
        /// </summary>
        public static void SetRadioGroupSelectedIndexByValue(this RadioGroup radioGroup, object obj) {
            int index = -1;
            radioGroup.Properties.Items.GetItemByValue(obj);

            for (int i = 0; i < radioGroup.Properties.Items.Count; i++) {
                if (radioGroup.Properties.Items[i].Value.Equals(obj)) {
                    index = i;
                    break;
                }
            }
            radioGroup.SelectedIndex = index;
        }

        /// <summary>
        /// DataSource must implement IList. GetDataSourceRowIndex maps each selected view row,
        /// which may be sorted or filtered, to its list position. The objects are collected before
        /// any removal because removing by index would shift the positions still to be read; Remove
        /// then deletes the first equal item.
        /// </summary>
        public static void DeleteSelectedRowsFromGrid(GridView gridView) {
            var dataSource = (IList)gridView.DataSource;
            var selRows = gridView.GetSelectedRows().ToList();
            var selObject = new List<object>();
            foreach (var selRow in selRows) {
                selObject.Add(dataSource[gridView.GetDataSourceRowIndex(selRow)]);
            }
            foreach (var selItem in selObject) {
                dataSource.Remove(selItem);
            }
        }

        /// <summary>
        /// Follows ActiveControl down through nested containers to the innermost focused control; a
        /// container with no active control makes the result null.
        /// </summary>
        public static Control FindFocusedControl(this Control control) {
            var container = control as IContainerControl;
            while (container != null) {
                control = container.ActiveControl;
                container = control as IContainerControl;
            }
            return control;
        }

        /// <summary>
        /// Returns the control itself when it is a BaseEdit, otherwise the nearest BaseEdit
        /// ancestor, so an inner child control of an editor maps back to its editor; null when
        /// there is none.
        /// </summary>
        public static BaseEdit GetBaseEdit(this Control control) {
            while (control != null) {
                BaseEdit result = control as BaseEdit;
                if (result != null) {
                    return result;
                }
                control = control.Parent;
            }
            return null;
        }

        /// <summary>
        /// A missing key or value makes the chained calls throw, and that exception selects the
        /// fallback: a subfolder of the user's Personal folder, written back to the registry so
        /// later calls read it. The folder is not created on disk, and a failed write still returns
        /// the computed path.
        /// </summary>
        public static string GetDefaultDataFolder() {
            string dataFolder = string.Empty;
            try {
                var regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Fennevex Energy Consulting\CyriRel");
                dataFolder = regKey.GetValue("DataFolder").ToString();
            } catch {
                try {
                    dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "CyriRel Files");
                    Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Fennevex Energy Consulting\CyriRel").SetValue("DataFolder", dataFolder);
                } catch { }
            }
            return dataFolder;
        }

        /// <summary>
        /// Falls back to an "Exported Reports" subfolder of the default data folder and stores it
        /// under its own value; that first call may also store DataFolder.
        /// </summary>
        public static string GetDefaultExportedReportsFolder() {
            string exportedReportsFolder = string.Empty;
            try {
                var regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Fennevex Energy Consulting\CyriRel");
                exportedReportsFolder = regKey.GetValue("DefaultExportedReportsFolder").ToString();
            } catch {
                try {
                    exportedReportsFolder = Path.Combine(GetDefaultDataFolder(), "Exported Reports");
                    Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Fennevex Energy Consulting\CyriRel").SetValue("DefaultExportedReportsFolder", exportedReportsFolder);
                } catch { }
            }
            return exportedReportsFolder;
        }

        /// <summary>
        /// Returns the folder stored by SaveExportedReportsFolder; a missing key, missing value or
        /// empty string gives defaultResult, which is not written back.
        /// </summary>
        public static string GetExportedReportsFolder(string defaultResult) {
            string exportedReportsFolder = string.Empty;
            try {
                var regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Fennevex Energy Consulting\CyriRel");
                exportedReportsFolder = regKey.GetValue("ExportedReportsFolder").ToString();
                if (string.IsNullOrEmpty(exportedReportsFolder)) {
                    exportedReportsFolder = defaultResult;
                }
            } catch {
                exportedReportsFolder = defaultResult;
            }
            return exportedReportsFolder;
        }

        /// <summary>
        /// Creates the key when needed; a failed write is ignored, so the next read falls back to
        /// its default.
        /// </summary>
        public static void SaveExportedReportsFolder(string exportedReportsFolder) {
            try {
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Fennevex Energy Consulting\CyriRel").SetValue("ExportedReportsFolder", exportedReportsFolder);
            } catch { }
        }

        /// <summary>
        /// Determines the ideal text color for a given background color.
        /// </summary>
        /// <param name="bg">The background color.</param>
        /// <param name="dark">The color to return if the background is light.</param>
        /// <param name="light">The color to return if the background is dark.</param>
        /// <param name="nThreshold">The threshold above which colors should be considered light, as a value between 0 and 255.</param>
        /// <returns>The specified color.</returns>
        public static Color IdealTextColor(Color bg, Color dark, Color light, int nThreshold = 128) {
            // Weighted brightness of the background from 0 to 255: yellow (255, 255, 0) gives 226,
            // above 128, so dark text; blue (0, 0, 255) gives 29, so light text. A value equal to
            // the threshold counts as dark and returns light.
            int bgDelta = Convert.ToInt32((bg.R * 0.299) + (bg.G * 0.587) + (bg.B * 0.114));
            return (bgDelta <= nThreshold) ? light : dark;
        }
    }
}
