/*
 * Collects the settings for protecting a PDF: a password to open it, a permissions password, and
 * the printing, changing, copying and screen-reader rights. The constructor fills the two lookup
 * editors from the enum values and their display names, and the public properties read and write
 * the controls directly. Callers set the properties before showing the form and read them after it
 * closes with OK. Each checkbox handler enables or disables its dependent controls and clears the
 * password when unticked. The OK handler asks for each non-blank password again through one shared
 * confirmation dialog before it closes the form.
 */
using DevExpress.XtraPrinting;

using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Utils = Sytebex.UI.Reporting.Infrastructure.Utils;

namespace Sytebex.UI.Reporting.UI.View
{
  /// <summary>
  /// Provides the UI for allowing users to enter password information to be applied to a PDF.
  /// </summary>
  public class PdfPasswordOptionsDialog : DevExpress.XtraEditors.XtraForm
  {
    /// <summary>
    /// Rows bound as the DataSource of printingPermissions, one per PrintingPermissions value.
    /// Value is matched through ValueMember and Name is shown through DisplayMember.
    /// </summary>
    private List<PrintingPermissionsLookup> printingPermissionsList;

    private List<ChangingPermissionsLookup> changingPermissionsList;

    /// <summary>
    /// One instance is reused for both passwords. Its Password, Caption, PasswordLable and
    /// Description are overwritten before each ShowDialog call.
    /// </summary>
    private ConfirmPasswordDialog confirmPwdDialog;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private DevExpress.XtraEditors.CheckEdit openPasswordRequired;
    private DevExpress.XtraEditors.PanelControl panelControl2;
    private DevExpress.XtraEditors.SimpleButton simpleButton2;
    private DevExpress.XtraEditors.SimpleButton simpleButton1;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.GroupControl groupControl1;
    private DevExpress.XtraEditors.TextEdit permissionsPassword;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.CheckEdit permissionsEnabled;
    private DevExpress.XtraEditors.CheckEdit enableScreenReaders;
    private DevExpress.XtraEditors.CheckEdit enableCopying;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private DevExpress.XtraEditors.LookUpEdit changingPermissions;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.LookUpEdit printingPermissions;
    private DevExpress.XtraEditors.TextEdit openPassword;

    /// <summary>
    /// Initial values to be configured the first time a user uses this dialog
    /// </summary>
    public PdfPasswordOptionsDialog()
    {
      // This must run first, because the lookup editors configured below are created here.
      this.InitializeComponent();
      confirmPwdDialog = new ConfirmPasswordDialog();
      printingPermissionsList = new List<PrintingPermissionsLookup>();
      foreach (PrintingPermissions printPermValue in Utils.GetEnumValues<PrintingPermissions>())
        printingPermissionsList.Add(new PrintingPermissionsLookup() { Value = printPermValue, Name = Utils.GetDisplayAttribute<PrintingPermissions>(printPermValue) });
      printingPermissions.Properties.DataSource = printingPermissionsList;
      // Sizing the drop-down to the row count shows every enum value without scrolling, and it
      // replaces the designer's value of 3. The popup width then follows the editor's width
      // instead of the designer's 160.
      printingPermissions.Properties.DropDownRows = printingPermissionsList.Count;
      printingPermissions.Properties.PopupWidth = printingPermissions.Size.Width;
      // Matching against ValueMember "Value" selects the None row. This also means the
      // PrintingPermissions getter has a value to unbox from the start.
      printingPermissions.EditValue = PrintingPermissions.None;

      changingPermissionsList = new List<ChangingPermissionsLookup>();
      foreach (ChangingPermissions changPermValue in Utils.GetEnumValues<ChangingPermissions>())
        changingPermissionsList.Add(new ChangingPermissionsLookup() { Value = changPermValue, Name = Utils.GetDisplayAttribute<ChangingPermissions>(changPermValue) });
      changingPermissions.Properties.DataSource = changingPermissionsList;
      changingPermissions.Properties.DropDownRows = changingPermissionsList.Count;
      changingPermissions.Properties.PopupWidth = changingPermissions.Size.Width;
      changingPermissions.EditValue = ChangingPermissions.None;
    }

    /// <summary>
    /// Gets or sets the value of the "Open password"
    /// </summary>
    public string OpenPassword
    {
      get { return openPassword.Text; }
      // A non-blank value ticks the checkbox, and its handler then enables the field. A blank or
      // whitespace value unticks it. If the box was ticked before, the handler also clears the
      // text, so "  " becomes "".
      set { openPassword.Text = value; openPasswordRequired.Checked = !string.IsNullOrWhiteSpace(value); }
    }

    /// <summary>
    /// Gets or sets the owner ("permission") password.
    /// </summary>
    public string PermissionsPassword
    {
      get { return permissionsPassword.Text; }
      // Follows the same rule as OpenPassword, but through permissionsEnabled, so the whole
      // permissions group is enabled or disabled.
      set { permissionsPassword.Text = value; permissionsEnabled.Checked = !string.IsNullOrWhiteSpace(value); }
    }

    /// <summary>
    /// Gets or sets the changing permissions.
    /// </summary>
    public ChangingPermissions ChangingPermissions
    {
      // EditValue holds the enum boxed as an object, and this cast unboxes it.
      get { return (ChangingPermissions)changingPermissions.EditValue; }
      set { changingPermissions.EditValue = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [enable copying].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [enable copying]; otherwise, <c>false</c>.
    /// </value>
    public bool EnableCopying
    {
      get { return enableCopying.Checked; }
      set { enableCopying.Checked = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [enable screen readers].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [enable screen readers]; otherwise, <c>false</c>.
    /// </value>
    public bool EnableScreenReaders
    {
      get { return enableScreenReaders.Checked; }
      set { enableScreenReaders.Checked = value; }
    }

    /// <summary>
    /// Gets or sets the printing permissions.
    /// </summary>
    public PrintingPermissions PrintingPermissions
    {
      get { return (PrintingPermissions)printingPermissions.EditValue; }
      set { printingPermissions.EditValue = value; }
    }

    /// <summary>
    /// Unticking clears the password. OpenPassword then returns empty, so the OK handler skips its
    /// confirmation.
    /// </summary>
    private void openPasswordRequired_CheckedChanged(object sender, EventArgs e)
    {
      labelControl1.Enabled = openPasswordRequired.Checked;
      openPassword.Enabled = openPasswordRequired.Checked;
      if (!openPasswordRequired.Checked)
        openPassword.Text = string.Empty;
    }

    /// <summary>
    /// Only the password is cleared here. The permission selections and checkboxes keep their
    /// values while disabled.
    /// </summary>
    private void permissionsEnabled_CheckedChanged(object sender, EventArgs e)
    {
      labelControl2.Enabled = permissionsEnabled.Checked;
      permissionsPassword.Enabled = permissionsEnabled.Checked;
      labelControl3.Enabled = permissionsEnabled.Checked;
      printingPermissions.Enabled = permissionsEnabled.Checked;
      labelControl4.Enabled = permissionsEnabled.Checked;
      changingPermissions.Enabled = permissionsEnabled.Checked;
      enableCopying.Enabled = permissionsEnabled.Checked;
      enableScreenReaders.Enabled = permissionsEnabled.Checked;
      if (!permissionsEnabled.Checked)
        permissionsPassword.Text = string.Empty;
    }

    /// <summary>
    /// Confirms the open password first, then the permissions password. Cancelling either
    /// confirmation returns without setting DialogResult, so this form stays open for editing.
    /// </summary>
    private void simpleButton1_Click(object sender, EventArgs e)
    {
      if (!string.IsNullOrWhiteSpace(OpenPassword))
      {
        // The confirmation dialog receives the entered text, which it presumably compares against
        // what the user types again.
        confirmPwdDialog.Password = OpenPassword;

        confirmPwdDialog.Caption = Strings.ConfirmDocumentOpenPassword;
        confirmPwdDialog.PasswordLable = Strings.DocumentOpenPassword.Replace(";", ":");
        confirmPwdDialog.Description = Strings.ConfirmDocumentOpenPassword_Description;

        if (confirmPwdDialog.ShowDialog() != DialogResult.OK)
          return;
      }

      // This is checked independently, so both confirmations run in turn when both passwords are
      // filled in.
      if (!string.IsNullOrWhiteSpace(PermissionsPassword))
      {
        confirmPwdDialog.Password = this.PermissionsPassword;

        confirmPwdDialog.Caption = Strings.ConfirmPermissionsPassword;
        confirmPwdDialog.PasswordLable = Strings.PermissionsPassword;
        confirmPwdDialog.Description = Strings.ConfirmPermissionPassword_Description;

        if (this.confirmPwdDialog.ShowDialog() != DialogResult.OK)
          return;
      }

      // Re-syncs the checkboxes with the texts. For example, if the box is ticked but the text is
      // whitespace, it becomes unticked, and the handler then empties the text.
      openPasswordRequired.Checked = string.IsNullOrWhiteSpace(this.OpenPassword) == false;
      permissionsEnabled.Checked = string.IsNullOrWhiteSpace(this.PermissionsPassword) == false;
      // simpleButton1 has no DialogResult of its own, so this line is the only way the form closes
      // with OK. Setting it closes the modal form.
      this.DialogResult = DialogResult.OK;
    }

    /// <summary>Disposes of resources (overrides Form.Dispose)</summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // The designer's container is released only on an explicit Dispose, not during finalization.
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.openPasswordRequired = new DevExpress.XtraEditors.CheckEdit();
      this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
      this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
      this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.openPassword = new DevExpress.XtraEditors.TextEdit();
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.enableScreenReaders = new DevExpress.XtraEditors.CheckEdit();
      this.enableCopying = new DevExpress.XtraEditors.CheckEdit();
      this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
      this.changingPermissions = new DevExpress.XtraEditors.LookUpEdit();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.printingPermissions = new DevExpress.XtraEditors.LookUpEdit();
      this.permissionsPassword = new DevExpress.XtraEditors.TextEdit();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.permissionsEnabled = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.openPasswordRequired.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
      this.panelControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.openPassword.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.enableScreenReaders.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.enableCopying.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.changingPermissions.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.printingPermissions.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.permissionsPassword.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.permissionsEnabled.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // openPasswordRequired
      // 
      this.openPasswordRequired.Location = new System.Drawing.Point(25, 12);
      this.openPasswordRequired.Name = "openPasswordRequired";
      this.openPasswordRequired.Properties.Caption = "Require a password to open the document";
      this.openPasswordRequired.Size = new System.Drawing.Size(281, 19);
      this.openPasswordRequired.TabIndex = 24;
      this.openPasswordRequired.CheckedChanged += new System.EventHandler(this.openPasswordRequired_CheckedChanged);
      // 
      // panelControl2
      // 
      this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl2.Controls.Add(this.simpleButton2);
      this.panelControl2.Controls.Add(this.simpleButton1);
      this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelControl2.Location = new System.Drawing.Point(0, 286);
      this.panelControl2.Name = "panelControl2";
      this.panelControl2.Size = new System.Drawing.Size(554, 43);
      this.panelControl2.TabIndex = 25;
      // 
      // simpleButton2
      // 
      this.simpleButton2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.simpleButton2.DialogResult = DialogResult.Cancel;
      this.simpleButton2.Location = new System.Drawing.Point(467, 10);
      this.simpleButton2.Name = "simpleButton2";
      this.simpleButton2.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
      this.simpleButton2.Size = new System.Drawing.Size(75, 23);
      this.simpleButton2.TabIndex = 1;
      this.simpleButton2.Text = "Cancel";
      // 
      // simpleButton1
      // 
      this.simpleButton1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.simpleButton1.Location = new System.Drawing.Point(381, 10);
      this.simpleButton1.Name = "simpleButton1";
      this.simpleButton1.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
      this.simpleButton1.Size = new System.Drawing.Size(75, 23);
      this.simpleButton1.TabIndex = 0;
      this.simpleButton1.Text = "OK";
      this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
      // 
      // labelControl1
      // 
      this.labelControl1.Enabled = false;
      this.labelControl1.Location = new System.Drawing.Point(27, 44);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(130, 13);
      this.labelControl1.TabIndex = 26;
      this.labelControl1.Text = "Document Open Password:";
      // 
      // openPassword
      // 
      this.openPassword.EditValue = "";
      this.openPassword.Enabled = false;
      this.openPassword.Location = new System.Drawing.Point(177, 41);
      this.openPassword.Name = "openPassword";
      this.openPassword.Properties.UseSystemPasswordChar = true;
      this.openPassword.Size = new System.Drawing.Size(349, 20);
      this.openPassword.TabIndex = 27;
      // 
      // groupControl1
      // 
      this.groupControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                  | AnchorStyles.Left)
                  | AnchorStyles.Right)));
      this.groupControl1.Controls.Add(this.enableScreenReaders);
      this.groupControl1.Controls.Add(this.enableCopying);
      this.groupControl1.Controls.Add(this.labelControl4);
      this.groupControl1.Controls.Add(this.changingPermissions);
      this.groupControl1.Controls.Add(this.labelControl3);
      this.groupControl1.Controls.Add(this.printingPermissions);
      this.groupControl1.Controls.Add(this.permissionsPassword);
      this.groupControl1.Controls.Add(this.labelControl2);
      this.groupControl1.Controls.Add(this.permissionsEnabled);
      this.groupControl1.Location = new System.Drawing.Point(13, 82);
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.Size = new System.Drawing.Size(528, 198);
      this.groupControl1.TabIndex = 28;
      this.groupControl1.Text = "Permissions";
      // 
      // enableScreenReaders
      // 
      this.enableScreenReaders.Enabled = false;
      this.enableScreenReaders.Location = new System.Drawing.Point(46, 167);
      this.enableScreenReaders.Name = "enableScreenReaders";
      this.enableScreenReaders.Properties.Caption = "Enable text access for screen reader devices for the visually impaired";
      this.enableScreenReaders.Size = new System.Drawing.Size(467, 19);
      this.enableScreenReaders.TabIndex = 35;
      // 
      // enableCopying
      // 
      this.enableCopying.Enabled = false;
      this.enableCopying.Location = new System.Drawing.Point(46, 144);
      this.enableCopying.Name = "enableCopying";
      this.enableCopying.Properties.Caption = "Enable copying of text, images and other content";
      this.enableCopying.Size = new System.Drawing.Size(314, 19);
      this.enableCopying.TabIndex = 34;
      // 
      // labelControl4
      // 
      this.labelControl4.Enabled = false;
      this.labelControl4.Location = new System.Drawing.Point(14, 119);
      this.labelControl4.Name = "labelControl4";
      this.labelControl4.Size = new System.Drawing.Size(86, 13);
      this.labelControl4.TabIndex = 32;
      this.labelControl4.Text = "Changes Allowed:";
      // 
      // changingPermissions
      // 
      this.changingPermissions.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.changingPermissions.Enabled = false;
      this.changingPermissions.Location = new System.Drawing.Point(164, 116);
      this.changingPermissions.Name = "changingPermissions";
      this.changingPermissions.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFit;
      this.changingPermissions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.changingPermissions.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value", 5, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
      this.changingPermissions.Properties.DisplayMember = "Name";
      this.changingPermissions.Properties.DropDownRows = 3;
      this.changingPermissions.Properties.PopupFormMinSize = new System.Drawing.Size(10, 0);
      this.changingPermissions.Properties.PopupSizeable = false;
      this.changingPermissions.Properties.PopupWidth = 160;
      this.changingPermissions.Properties.ShowFooter = false;
      this.changingPermissions.Properties.ShowHeader = false;
      this.changingPermissions.Properties.ValueMember = "Value";
      this.changingPermissions.Size = new System.Drawing.Size(349, 20);
      this.changingPermissions.TabIndex = 33;
      // 
      // labelControl3
      // 
      this.labelControl3.Enabled = false;
      this.labelControl3.Location = new System.Drawing.Point(14, 90);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(80, 13);
      this.labelControl3.TabIndex = 30;
      this.labelControl3.Text = "Printing Allowed:";
      // 
      // printingPermissions
      // 
      this.printingPermissions.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.printingPermissions.Enabled = false;
      this.printingPermissions.Location = new System.Drawing.Point(164, 87);
      this.printingPermissions.Name = "printingPermissions";
      this.printingPermissions.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFit;
      this.printingPermissions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.printingPermissions.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value", 5, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
      this.printingPermissions.Properties.DisplayMember = "Name";
      this.printingPermissions.Properties.DropDownRows = 3;
      this.printingPermissions.Properties.PopupFormMinSize = new System.Drawing.Size(10, 0);
      this.printingPermissions.Properties.PopupSizeable = false;
      this.printingPermissions.Properties.PopupWidth = 160;
      this.printingPermissions.Properties.ShowFooter = false;
      this.printingPermissions.Properties.ShowHeader = false;
      this.printingPermissions.Properties.ValueMember = "Value";
      this.printingPermissions.Size = new System.Drawing.Size(349, 20);
      this.printingPermissions.TabIndex = 31;
      // 
      // permissionsPassword
      // 
      this.permissionsPassword.Enabled = false;
      this.permissionsPassword.Location = new System.Drawing.Point(164, 59);
      this.permissionsPassword.Name = "permissionsPassword";
      this.permissionsPassword.Properties.UseSystemPasswordChar = true;
      this.permissionsPassword.Size = new System.Drawing.Size(349, 20);
      this.permissionsPassword.TabIndex = 29;
      // 
      // labelControl2
      // 
      this.labelControl2.Enabled = false;
      this.labelControl2.Location = new System.Drawing.Point(14, 62);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(143, 13);
      this.labelControl2.TabIndex = 28;
      this.labelControl2.Text = "Change Permission Password:";
      // 
      // permissionsEnabled
      // 
      this.permissionsEnabled.Location = new System.Drawing.Point(12, 32);
      this.permissionsEnabled.Name = "permissionsEnabled";
      this.permissionsEnabled.Properties.Caption = "Restrict editing and printing of the document";
      this.permissionsEnabled.Size = new System.Drawing.Size(281, 19);
      this.permissionsEnabled.TabIndex = 25;
      this.permissionsEnabled.CheckedChanged += new System.EventHandler(this.permissionsEnabled_CheckedChanged);
      // 
      // PdfPasswordOptionsDialog
      // 
      this.AcceptButton = this.simpleButton1;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.simpleButton2;
      this.ClientSize = new System.Drawing.Size(554, 329);
      this.Controls.Add(this.groupControl1);
      this.Controls.Add(this.openPassword);
      this.Controls.Add(this.labelControl1);
      this.Controls.Add(this.panelControl2);
      this.Controls.Add(this.openPasswordRequired);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PdfPasswordOptionsDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Password Sequrity";
      ((System.ComponentModel.ISupportInitialize)(this.openPasswordRequired.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
      this.panelControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.openPassword.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      this.groupControl1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.enableScreenReaders.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.enableCopying.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.changingPermissions.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.printingPermissions.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.permissionsPassword.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.permissionsEnabled.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #region Nested type: PrintingPermissionsLookup
    /// <summary>
    /// Marshals values onto the form for use as a lookup within user interface controls
    /// </summary>
    private class PrintingPermissionsLookup
    {
      /// <summary>
      /// The enum value that EditValue is set to and read from.
      /// </summary>
      public PrintingPermissions Value { get; set; }

      /// <summary>
      /// The display text taken from the enum's display attribute.
      /// </summary>
      public string Name { get; set; }
    }
    #endregion

    #region Nested type: ChangingPermissionsLookup
    /// <summary>
    /// Marshals values onto the form for use as a lookup within user interface controls
    /// </summary>
    private class ChangingPermissionsLookup
    {
      /// <summary>
      /// The same row shape as PrintingPermissionsLookup, but for ChangingPermissions values bound
      /// to changingPermissions.
      /// </summary>
      public ChangingPermissions Value { get; set; }

      public string Name { get; set; }
    }
    #endregion
  }
}
