// Stand-in for DevExpress splash screens and wait forms: they are accepted and show nothing.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraSplashScreen
{
    public enum SplashFormStartPosition { Default, Manual }

    /// <summary>Shows splash and wait forms; the stand-in keeps no form visible and drops the commands sent to it.</summary>
    public class SplashScreenManager : Component
    {
        static SplashScreenManager defaultManager;
        public SplashScreenManager() { }
        public SplashScreenManager(IContainer container) { container?.Add(this); }
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut) { ParentForm = parentForm; ActiveSplashFormTypeInfo = splashFormType; }
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut, bool allowGlowEffect) : this(parentForm, splashFormType, useFadeIn, useFadeOut) { }
        public static SplashScreenManager Default { get { return defaultManager; } }
        public Form ParentForm { get; set; }
        public Type ActiveSplashFormTypeInfo { get; set; }
        public int ClosingDelay { get; set; }
        /// <summary>
        /// Always false, even after ShowForm; DevExpress gives true while a splash form is open.
        /// </summary>
        public bool IsSplashFormVisible { get { return false; } }
        public SplashFormStartPosition SplashFormStartPosition { get; set; }
        /// <summary>
        /// Nothing is shown and only Default is replaced, unlike DevExpress, which opens an
        /// instance of the given form type.
        /// </summary>
        public static void ShowForm(Type type) { defaultManager = new SplashScreenManager(null, type, false, false); }
        public static void ShowForm(Form parentForm, Type type) { defaultManager = new SplashScreenManager(parentForm, type, false, false); }
        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut) { ShowForm(parentForm, type); }
        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened) { ShowForm(parentForm, type); }
        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened, SplashFormStartPosition position, System.Drawing.Point location) { ShowForm(parentForm, type); defaultManager.SplashFormStartPosition = position; }
        public static void CloseForm() { defaultManager = null; }
        public static void CloseForm(bool throwExceptionIfAlreadyClosed) { defaultManager = null; }
        public static void CloseForm(bool throwExceptionIfAlreadyClosed, int closingDelay, Form parentForm) { defaultManager = null; }
        public static void CloseForm(bool throwExceptionIfAlreadyClosed, int closingDelay, Form parentForm, bool waitForSplashFormClose) { defaultManager = null; }
        public static void ShowDefaultWaitForm() { }
        public static void ShowDefaultWaitForm(string caption, string description) { }
        public static void CloseDefaultWaitForm() { }
        public void ShowWaitForm() { }
        public void CloseWaitForm() { }
        /// <summary>
        /// Dropped here; DevExpress passes the command to the open wait form's ProcessCommand.
        /// </summary>
        public void SendCommand(Enum command, object argument) { }
        public void Invalidate() { }
    }
}

namespace DevExpress.XtraWaitForm
{
    public enum ShowFormOnTopMode { Default, AboveParent, AboveAll, ObsoleteAboveParent }

    /// <summary>A wait form: a plain form with its caption and description text.</summary>
    public class WaitForm : XtraForm
    {
        public ShowFormOnTopMode ShowOnTopMode { get; set; }
        public virtual void SetCaption(string caption) { }
        public virtual void SetDescription(string description) { }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }

    /// <summary>The caption and description panel of a wait form, shown as a label.</summary>
    public class ProgressPanel : Control
    {
        string caption;
        string description;
        public ProgressPanel() { Appearance = new AppearanceObject(); AppearanceCaption = new AppearanceObject(); AppearanceDescription = new AppearanceObject(); LookAndFeel = new UserLookAndFeel(this); ShowCaption = true; ShowDescription = true; }
        public string Caption { get { return caption; } set { caption = value; Invalidate(); } }
        public string Description { get { return description; } set { description = value; Invalidate(); } }
        public bool ShowCaption { get; set; }
        public bool ShowDescription { get; set; }
        public bool AutoHeight { get; set; }
        public int ImageHorzOffset { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceCaption { get; private set; }
        public AppearanceObject AppearanceDescription { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var text = (ShowCaption ? caption : null) + (ShowDescription && !string.IsNullOrEmpty(description) ? Environment.NewLine + description : null);
            if (!string.IsNullOrEmpty(text)) TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }
}
