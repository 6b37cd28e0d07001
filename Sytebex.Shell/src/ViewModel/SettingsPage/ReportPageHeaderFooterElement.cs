/*
 * Edits one page header or footer element of a report: its type and, for that type, the custom
 * text, date format, page number format, font or image. After construction, BindToViewModel ties
 * the editors to view model properties whose names the caller passes in. Type, text and the two
 * format lists use data bindings, which their change handlers write back at once. Font and image
 * are read and written by reflection, and the font travels as one packed string built by
 * _elementFont_EditValueChanged and unpacked by SyncFontProperty. The isUpdating flag keeps the
 * control's own writes from echoing back through ViewModel_PropertyChanged, and each handler that
 * applies an edit sends a SettingsElementChangedMessage.
 */
using DevExpress.XtraEditors;
using Sytebex.Data.Model;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Utils;
using Sytebex.Shell.View.Tools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sytebex.UI.Infrastructure.Utils;

namespace Sytebex.Shell.ViewModel.SettingsPage
{
    public class ReportPageHeaderFooterElement : DevExpress.XtraEditors.XtraUserControl
    {
        #region Members
        /// <summary>
        /// Null until BindToViewModel runs; the font, image and property change code all reach the
        /// view model through it.
        /// </summary>
        private SettingsPageViewModel ViewModel;
        /// <summary>
        /// Name of the view model property that holds the packed font string; SyncFontProperty and
        /// the font handler use it by reflection.
        /// </summary>
        private string fontPropertyName;
        /// <summary>
        /// Name of the view model property that holds the element's Image; it is read on
        /// PropertyChanged and written after a file is loaded.
        /// </summary>
        private string imagePropertyName;
        private bool isUpdating; //used to avoid double syncing loops between ViewModel and UIControls

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl _elementMainPanel;
        private System.Windows.Forms.Panel _elementFontPanel;
        private DevExpress.XtraEditors.CheckButton _elementFontUnderline;
        private DevExpress.XtraEditors.CheckButton _elementFontItalic;
        private DevExpress.XtraEditors.CheckButton _elementFontBold;
        private DevExpress.XtraEditors.LabelControl labelFont;
        private DevExpress.XtraEditors.FontEdit _elementFont;
        private DevExpress.XtraEditors.LookUpEdit _elementType;
        private DevExpress.XtraEditors.LabelControl labelType;
        private DevExpress.XtraEditors.ComboBoxEdit _elementPNumberFormat;
        private DevExpress.XtraEditors.ComboBoxEdit _elementDateFormat;
        private DevExpress.XtraEditors.LabelControl _elementLabel;
        private DevExpress.XtraEditors.TextEdit _elementText;
        private DevExpress.XtraEditors.SimpleButton btnSelectImage;
        private System.Windows.Forms.PictureBox _elementImage;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraEditors.SpinEdit _elementFontSize;
        #endregion

        #region Properties
        /// <summary>
        /// Backs the type lookup; its Count also sets how many drop-down rows are shown.
        /// </summary>
        BindingList<LookUpEntry<ReportPageHeaderFooterType>> ReportPageHeaderFooterTypes 
                { get; set; } 
        #endregion

        #region Constructors
        public ReportPageHeaderFooterElement()
        {
            // Must run first, because the calls below fill controls that it creates.
            InitializeComponent();

            // Created here so RefreshReportPageHeaderFooterTypes has a list to clear and fill.
            ReportPageHeaderFooterTypes = new BindingList<LookUpEntry<ReportPageHeaderFooterType>>();
            this.RefreshReportPageHeaderFooterTypes();
            // Selecting the default date item here raises SelectedIndexChanged, but the handler
            // skips the write because no binding exists yet.
            this.AddDateFormatsComboItems();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Must be called once after construction; the property name arguments name properties on
        /// the view model that the editors read and write.
        /// </summary>
        public void BindToViewModel(SettingsPageViewModel viewModel, 
                                    string TypePropertyName, 
                                    string TextPropertyName, 
                                    string DateFormatProprtyName,
                                    string PNumberPropertyName,
                                    string FontPropertyName,
                                    string ImagePropertyName)
        {
            // The fields are stored before SyncFontProperty runs at the end, since it reads the
            // font by these names.
            ViewModel = viewModel;
            fontPropertyName = FontPropertyName;
            imagePropertyName = ImagePropertyName;

            // "Value" matches the lookup's ValueMember, so the bound property receives the enum
            // value and not the display name.
            ViewUtils.BindComboBox(_elementType, viewModel, ReportPageHeaderFooterTypes, TypePropertyName, "Value");
            // Shows every type without scrolling, since the designer sets
            // UseDropDownRowsAsMaxCount.
            _elementType.Properties.DropDownRows = ReportPageHeaderFooterTypes.Count;
            _elementText.DataBindings.Add("EditValue", viewModel, TextPropertyName);
            // Date and page number formats are stored by index, so the item order in
            // AddDateFormatsComboItems and in the designer list must not change.
            _elementDateFormat.DataBindings.Add("SelectedIndex", viewModel, DateFormatProprtyName);
            _elementPNumberFormat.DataBindings.Add("SelectedIndex", viewModel, PNumberPropertyName);
            // Keeps the image and font editors in sync with changes made elsewhere, since those
            // two are not plain data bindings.
            ViewModel.PropertyChanged += this.ViewModel_PropertyChanged;
            // Loads the stored font into the editors, or writes the defaults when none is stored.
            SyncFontProperty();
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Tells the rest of the shell that a settings element changed, after each edit.
        /// </summary>
        private SettingsElementChangedMessage NotifyViewModel()
        {
            SettingsElementChangedMessage msg = new SettingsElementChangedMessage();
            Messages.Event.SettingsElementChanged.Send(msg);
            return msg;
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (isUpdating)
                return; //avoid double syncing loops between ViewModel and UIControls

            // Only the image and font properties need this handling; every other property name
            // except the reread request is ignored here.
            if (e.PropertyName == imagePropertyName)
            {
                // The bound property names are passed in, so the value is read by reflection; the
                // property must exist on the view model and be of type Image.
                Image newImage = (Image)ViewModel.GetType().GetProperty(imagePropertyName).GetValue(ViewModel);

                _elementImage.Image = newImage;

                if (newImage != null)
                {
                    // Same aspect-ratio resize as after a file is picked, e.g. a 100x200 image in
                    // the 102 high box gets a width of 51; with a null image the width is left as
                    // it was.
                    float scale = (float)_elementImage.Image.Width / (float)_elementImage.Image.Height;
                    _elementImage.Width = (int)Math.Round((_elementImage.Height * scale));
                }
            }
            else if (e.PropertyName == fontPropertyName)
            {
                // Reloads the font editors from the stored string when another part of the shell
                // changes it.
                SyncFontProperty();
            }
            else if (e.PropertyName == "RereadFromBindingSource")
            {
                // Pulls the current view model values back into the bound editors without a
                // property change for each one; index 0 relies on each editor having exactly the
                // one binding added in BindToViewModel.
                this._elementType.DataBindings[0].ReadValue();
                this._elementText.DataBindings[0].ReadValue();
                this._elementDateFormat.DataBindings[0].ReadValue();
                this._elementPNumberFormat.DataBindings[0].ReadValue();
            }
        }

        private void SyncFontProperty()
        {
            // The cast requires the font property to be a string; a null or empty value takes the
            // default branch below.
            string fontValue = (string)ViewModel.GetType().GetProperty(fontPropertyName).GetValue(ViewModel);

            if (!string.IsNullOrEmpty(fontValue))
            {

                // The font string is: one style digit, the family name, then Environment.NewLine
                // and the size, e.g. "1Arial\r\n10.5" gives Bold, "Arial", 10.5. Only one digit is
                // read, so this relies on the stored style value being below 10.
                FontStyle Style = (FontStyle)Int32.Parse(fontValue.Substring(0, 1));
                // 9 matches the size editor's designer default, so a string without a size parses
                // to the same size the editor starts with.
                decimal size = 9;
                // The search starts at 1 so the style digit is never taken as the start of the
                // separator; with no separator the rest of the string is the name and the size
                // stays 9.
                int sizePos = fontValue.IndexOf(Environment.NewLine, 1);
                // Starting the search at 1 means IndexOf returns either -1 or a position of at
                // least 1, so the test only separates found from not found.
                if (sizePos > 0)
                {
                    // TryParse uses the current culture; a size that can't be parsed falls back to
                    // 9.
                    if (!Decimal.TryParse(fontValue.Substring(sizePos + Environment.NewLine.Length), out size))
                        size = 9;
                }
                else
                    sizePos = fontValue.Length;
                // The name lies between the style digit and the separator, e.g. "0Tahoma" with no
                // separator gives sizePos 7 and the name "Tahoma".
                string name = fontValue.Substring(1, sizePos - 1);

                // Any assignment below that changes a control raises the shared font handler,
                // which writes a rebuilt string back; the name is set last, so the last such write
                // carries every value. Style bits other than these three are dropped.
                _elementFontBold.Checked = ((Style & FontStyle.Bold) == FontStyle.Bold);
                _elementFontItalic.Checked = ((Style & FontStyle.Italic) == FontStyle.Italic);
                _elementFontUnderline.Checked = (Style & FontStyle.Underline) == FontStyle.Underline;
                _elementFontSize.Value = size;
                _elementFont.EditValue = name;
            }
            else
                _elementFont_EditValueChanged(_elementFont, new EventArgs());
        }


        /// <summary>
        /// Fills the type list from every value of the enum, in declaration order, with its display
        /// name.
        /// </summary>
        private void RefreshReportPageHeaderFooterTypes()
        {
            // Clearing first keeps a repeated call from listing every type twice.
            ReportPageHeaderFooterTypes.Clear();
            foreach (ReportPageHeaderFooterType e in Enum.GetValues(typeof(ReportPageHeaderFooterType)))
            {
                ReportPageHeaderFooterTypes.Add(new LookUpEntry<ReportPageHeaderFooterType>(e, e.GetDisplayAttribute()));
            }
        }

        private void AddDateFormatsComboItems()
        {
            ((System.Collections.CollectionBase)(_elementDateFormat.Properties.Items)).Clear();
            // Each item is a sample of today at 12:30 in the current culture, so the list shows
            // what each format looks like; only the index is saved.
            DateTime date;
            DateTime dt = DateTime.Today;
            dt = dt.AddHours(12.0);
            dt = dt.AddMinutes(30.0);
            date = dt;

            // Standard .NET format strings: index 0 short date, 1 short date and time, 2 long
            // date, 3 long date with short time; in the custom ones below the dot after MMM is a
            // literal.
            _elementDateFormat.Properties.Items.Add(date.ToString("d"));
            _elementDateFormat.Properties.Items.Add(date.ToString("g"));
            _elementDateFormat.Properties.Items.Add(date.ToString("D"));
            _elementDateFormat.Properties.Items.Add(date.ToString("f"));
            _elementDateFormat.Properties.Items.Add(date.ToString("MMM. d, yyyy"));
            _elementDateFormat.Properties.Items.Add(date.ToString("MMM. d, yyyy h:mm tt"));
            _elementDateFormat.Properties.Items.Add(date.ToString("MMM. yyyy"));
            _elementDateFormat.Properties.Items.Add(date.ToString("Y"));
            _elementDateFormat.Properties.Items.Add(date.ToString("t"));

            // Shows all nine formats without scrolling; keep it equal to the number of items
            // above.
            _elementDateFormat.Properties.DropDownRows = 9;
            // Default selection before any binding; the bound value replaces it once
            // BindToViewModel runs.
            _elementDateFormat.SelectedIndex = 2;
        }

        #endregion

        #region UI Events

        /// <summary>
        /// Bound to the type lookup; it also runs when the binding first loads a value, which sets
        /// up the visible editors for the stored type.
        /// </summary>
        private void _elementType_EditValueChanged(object sender, EventArgs e)
        {
            // Events can fire during construction, before BindToViewModel has added the binding,
            // so the write is guarded by the count.
            if (_elementType.DataBindings.Count > 0)
                _elementType.DataBindings[0].WriteValue();

            // Exactly one editor is shown per type: the font panel for all but Image, text for
            // Label, the format lists for PageNumber and Date.
            _elementFontPanel.Visible = !((_elementType.EditValue).Equals(ReportPageHeaderFooterType.Image));
            btnSelectImage.Visible = (_elementType.EditValue).Equals(ReportPageHeaderFooterType.Image);
            _elementImage.Visible = (_elementType.EditValue).Equals(ReportPageHeaderFooterType.Image);
            _elementText.Visible = (_elementType.EditValue).Equals(ReportPageHeaderFooterType.CustomText);
            _elementPNumberFormat.Visible = (_elementType.EditValue).Equals(ReportPageHeaderFooterType.PageNumber);
            _elementDateFormat.Visible = (_elementType.EditValue).Equals(ReportPageHeaderFooterType.DateTime);

            // The label is hidden only for Image; for every other type it captions the text or
            // format editor below.
            _elementLabel.Visible = !((_elementType.EditValue).Equals(ReportPageHeaderFooterType.Image));

            // CustomText gets the Text caption; PageNumber, DateTime and any other non-image type
            // get the Format caption.
            if ((_elementType.EditValue).Equals(ReportPageHeaderFooterType.CustomText))
            {
                _elementLabel.Text = Resources.Strings.Label_Text_;
            }
            else
            {
                _elementLabel.Text = Resources.Strings.Label_Format_;
            }

            NotifyViewModel();
        }

        private void btnSelectImage_Click(object sender, EventArgs e)
        {
            // Nothing changes if the dialog is cancelled.
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Stops the image PropertyChanged raised by the setter below from resizing the
                // picture a second time.
                isUpdating = true;
                try
                {
                    _elementImage.ImageLocation = openFileDialog1.FileName;
                    try
                    {
                        // A file that is not a readable image throws ArgumentException; its
                        // message is shown, and the return still passes through finally, which
                        // clears the flag.
                        _elementImage.Load();
                    }
                    catch (ArgumentException ex)
                    {
                        XtraMessageBox.Show(ex.Message);
                        return;
                    }
                    // Keeps the picture's height fixed and sets its width from the aspect ratio,
                    // e.g. a 200x100 image in a 102 high box gets a width of 204.
                    float scale = (float)_elementImage.Image.Width / (float)_elementImage.Image.Height;
                    _elementImage.Width = (int)Math.Round((_elementImage.Height * scale));

                    // The image property must be writable and accept an Image.
                    if (ViewModel != null)
                        ViewModel.GetType().GetProperty(imagePropertyName).SetValue(ViewModel,
                                                                          _elementImage.Image);

                    // Sets the view model's ReportPageHeaderFooterChanged flag before the message
                    // goes out.
                    ViewModel.ReportPageHeaderFooterChanged = true;
                    NotifyViewModel();
                }
                finally
                {
                    isUpdating = false;
                }
            }
        }

        /// <summary>
        /// Runs for the font name, the size and the bold, italic and underline buttons, and is also
        /// called directly by SyncFontProperty when no font is stored.
        /// </summary>
        private void _elementFont_EditValueChanged(object sender, EventArgs e)
        {
            // Writing the font into the view model raises PropertyChanged; the flag keeps
            // ViewModel_PropertyChanged from reading it straight back into the controls.
            isUpdating = true;
            try
            {
                // The bold, italic and underline buttons, the font size and the font name all
                // share this handler, so every change rebuilds the whole style and string.
                FontStyle newFontStyle = (_elementFontBold.Checked ? FontStyle.Bold : 0) |
                                         (_elementFontItalic.Checked ? FontStyle.Italic : 0) |
                                         (_elementFontUnderline.Checked ? FontStyle.Underline : 0);
                // The preview fonts take their size from the font editor's own Font, so the size
                // editor's value goes only into the stored string.
                _elementText.Font = new Font(_elementFont.EditValue.ToString(),
                                              _elementFont.Font.Size,
                                              newFontStyle);
                _elementDateFormat.Font = new Font(_elementFont.EditValue.ToString(),
                                                   _elementFont.Font.Size,
                                                   newFontStyle);
                _elementPNumberFormat.Font = new Font(_elementFont.EditValue.ToString(),
                                                       _elementFont.Font.Size,
                                                       newFontStyle);
                // This must stay the exact inverse of the parsing in SyncFontProperty: style
                // number, name, newline, size text.
                string fontValue = ((int)newFontStyle).ToString() + _elementFont.EditValue.ToString()
                                  + Environment.NewLine + _elementFontSize.Text;

                // The font property must be a writable string; e.g. bold and italic with Arial at
                // size 12 store "3Arial", a newline and "12".
                ViewModel.GetType().GetProperty(fontPropertyName).SetValue(ViewModel, fontValue);

                ViewModel.ReportPageHeaderFooterChanged = true;
                NotifyViewModel();
            }
            finally
            {
                isUpdating = false;
            }
        }

        private void _elementText_EditValueChanged(object sender, EventArgs e)
        {
            // WriteValue pushes the edit into the view model right away instead of when the editor
            // loses focus; the count guard covers changes made before binding.
            if (_elementText.DataBindings.Count > 0)
                _elementText.DataBindings[0].WriteValue();
            NotifyViewModel();
        }

        private void _elementDateFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is what is stored, e.g. picking the third date sample stores 2.
            if (_elementDateFormat.DataBindings.Count > 0)
                _elementDateFormat.DataBindings[0].WriteValue();
            NotifyViewModel();
        }

        private void _elementPNumberFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The designer items "1", "- 1 -", "1 of 1" and "Page 1 of 1" are stored as 0 to 3.
            if (_elementPNumberFormat.DataBindings.Count > 0)
                _elementPNumberFormat.DataBindings[0].WriteValue();
            NotifyViewModel();
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer's component container when it exists, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the editors and wires their events; the font name, size and three
        /// style buttons all go to the one font handler, which is why SyncFontProperty's order of
        /// assignments matters.
        /// </summary>
        private void InitializeComponent()
        {
            this._elementMainPanel = new DevExpress.XtraEditors.PanelControl();
            this._elementFontPanel = new System.Windows.Forms.Panel();
            this._elementFontSize = new DevExpress.XtraEditors.SpinEdit();
            this._elementFontUnderline = new DevExpress.XtraEditors.CheckButton();
            this._elementFontItalic = new DevExpress.XtraEditors.CheckButton();
            this._elementFontBold = new DevExpress.XtraEditors.CheckButton();
            this.labelFont = new DevExpress.XtraEditors.LabelControl();
            this._elementFont = new DevExpress.XtraEditors.FontEdit();
            this._elementType = new DevExpress.XtraEditors.LookUpEdit();
            this.labelType = new DevExpress.XtraEditors.LabelControl();
            this._elementPNumberFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this._elementDateFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this._elementLabel = new DevExpress.XtraEditors.LabelControl();
            this._elementText = new DevExpress.XtraEditors.TextEdit();
            this.btnSelectImage = new DevExpress.XtraEditors.SimpleButton();
            this._elementImage = new System.Windows.Forms.PictureBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this._elementMainPanel)).BeginInit();
            this._elementMainPanel.SuspendLayout();
            this._elementFontPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._elementFontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._elementFont.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._elementType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._elementPNumberFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._elementDateFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._elementText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._elementImage)).BeginInit();
            this.SuspendLayout();
            // 
            // _elementMainPanel
            // 
            this._elementMainPanel.Controls.Add(this._elementFontPanel);
            this._elementMainPanel.Controls.Add(this._elementType);
            this._elementMainPanel.Controls.Add(this.labelType);
            this._elementMainPanel.Controls.Add(this._elementPNumberFormat);
            this._elementMainPanel.Controls.Add(this._elementDateFormat);
            this._elementMainPanel.Controls.Add(this._elementLabel);
            this._elementMainPanel.Controls.Add(this._elementText);
            this._elementMainPanel.Controls.Add(this.btnSelectImage);
            this._elementMainPanel.Controls.Add(this._elementImage);
            this._elementMainPanel.Location = new System.Drawing.Point(0, 0);
            this._elementMainPanel.Name = "_elementMainPanel";
            this._elementMainPanel.Size = new System.Drawing.Size(265, 168);
            this._elementMainPanel.TabIndex = 8;
            this._elementMainPanel.UseDisabledStatePainter = false;
            // 
            // _elementFontPanel
            // 
            this._elementFontPanel.Controls.Add(this._elementFontSize);
            this._elementFontPanel.Controls.Add(this._elementFontUnderline);
            this._elementFontPanel.Controls.Add(this._elementFontItalic);
            this._elementFontPanel.Controls.Add(this._elementFontBold);
            this._elementFontPanel.Controls.Add(this.labelFont);
            this._elementFontPanel.Controls.Add(this._elementFont);
            this._elementFontPanel.Location = new System.Drawing.Point(5, 55);
            this._elementFontPanel.Name = "_elementFontPanel";
            this._elementFontPanel.Size = new System.Drawing.Size(256, 49);
            this._elementFontPanel.TabIndex = 3;
            // 
            // _elementFontSize
            // 
            this._elementFontSize.EditValue = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this._elementFontSize.Location = new System.Drawing.Point(117, 22);
            this._elementFontSize.Name = "_elementFontSize";
            this._elementFontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._elementFontSize.Properties.DisplayFormat.FormatString = "#0.##";
            this._elementFontSize.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._elementFontSize.Properties.EditFormat.FormatString = "#0.##";
            this._elementFontSize.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this._elementFontSize.Properties.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this._elementFontSize.Properties.Mask.EditMask = "#0.##";
            this._elementFontSize.Size = new System.Drawing.Size(53, 20);
            this._elementFontSize.TabIndex = 2;
            this._elementFontSize.ValueChanged += new System.EventHandler(this._elementFont_EditValueChanged);
            // 
            // _elementFontUnderline
            // 
            this._elementFontUnderline.AllowAllUnchecked = true;
            this._elementFontUnderline.AllowFocus = false;
            this._elementFontUnderline.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline));
            this._elementFontUnderline.Appearance.Options.UseFont = true;
            this._elementFontUnderline.Location = new System.Drawing.Point(223, 20);
            this._elementFontUnderline.Name = "_elementFontUnderline";
            this._elementFontUnderline.Size = new System.Drawing.Size(25, 23);
            this._elementFontUnderline.TabIndex = 5;
            this._elementFontUnderline.Text = "U";
            this._elementFontUnderline.CheckedChanged += new System.EventHandler(this._elementFont_EditValueChanged);
            // 
            // _elementFontItalic
            // 
            this._elementFontItalic.AllowAllUnchecked = true;
            this._elementFontItalic.AllowFocus = false;
            this._elementFontItalic.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic));
            this._elementFontItalic.Appearance.Options.UseFont = true;
            this._elementFontItalic.Location = new System.Drawing.Point(197, 20);
            this._elementFontItalic.Name = "_elementFontItalic";
            this._elementFontItalic.Size = new System.Drawing.Size(25, 23);
            this._elementFontItalic.TabIndex = 4;
            this._elementFontItalic.Text = "I";
            this._elementFontItalic.CheckedChanged += new System.EventHandler(this._elementFont_EditValueChanged);
            // 
            // _elementFontBold
            // 
            this._elementFontBold.AllowAllUnchecked = true;
            this._elementFontBold.AllowFocus = false;
            this._elementFontBold.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this._elementFontBold.Appearance.Options.UseFont = true;
            this._elementFontBold.Location = new System.Drawing.Point(171, 20);
            this._elementFontBold.Name = "_elementFontBold";
            this._elementFontBold.Size = new System.Drawing.Size(25, 23);
            this._elementFontBold.TabIndex = 3;
            this._elementFontBold.Text = "B";
            this._elementFontBold.CheckedChanged += new System.EventHandler(this._elementFont_EditValueChanged);
            // 
            // labelFont
            // 
            this.labelFont.Location = new System.Drawing.Point(8, 4);
            this.labelFont.Name = "labelFont";
            this.labelFont.Size = new System.Drawing.Size(26, 13);
            this.labelFont.TabIndex = 35;
            this.labelFont.Text = "Font:";
            // 
            // _elementFont
            // 
            this._elementFont.EditValue = "Tahoma";
            this._elementFont.Location = new System.Drawing.Point(8, 22);
            this._elementFont.Name = "_elementFont";
            this._elementFont.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._elementFont.Size = new System.Drawing.Size(108, 20);
            this._elementFont.TabIndex = 1;
            this._elementFont.EditValueChanged += new System.EventHandler(this._elementFont_EditValueChanged);
            // 
            // _elementType
            // 
            this._elementType.Location = new System.Drawing.Point(13, 29);
            this._elementType.Name = "_elementType";
            this._elementType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._elementType.Properties.DisplayMember = "Name";
            this._elementType.Properties.UseDropDownRowsAsMaxCount = true;
            this._elementType.Properties.ValueMember = "Value";
            this._elementType.Size = new System.Drawing.Size(148, 20);
            this._elementType.TabIndex = 1;
            this._elementType.EditValueChanged += new System.EventHandler(this._elementType_EditValueChanged);
            // 
            // labelType
            // 
            this.labelType.Location = new System.Drawing.Point(13, 10);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(28, 13);
            this.labelType.TabIndex = 17;
            this.labelType.Text = "Type:";
            // 
            // _elementPNumberFormat
            // 
            this._elementPNumberFormat.EditValue = "- 1 -";
            this._elementPNumberFormat.Location = new System.Drawing.Point(13, 123);
            this._elementPNumberFormat.Name = "_elementPNumberFormat";
            this._elementPNumberFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._elementPNumberFormat.Properties.DropDownRows = 4;
            this._elementPNumberFormat.Properties.Items.AddRange(new object[] {
            "1",
            "- 1 -",
            "1 of 1",
            "Page 1 of 1"});
            this._elementPNumberFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this._elementPNumberFormat.Size = new System.Drawing.Size(178, 20);
            this._elementPNumberFormat.TabIndex = 4;
            this._elementPNumberFormat.Visible = false;
            this._elementPNumberFormat.SelectedIndexChanged += new System.EventHandler(this._elementPNumberFormat_SelectedIndexChanged);
            // 
            // _elementDateFormat
            // 
            this._elementDateFormat.EditValue = "";
            this._elementDateFormat.Location = new System.Drawing.Point(13, 123);
            this._elementDateFormat.Name = "_elementDateFormat";
            this._elementDateFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._elementDateFormat.Size = new System.Drawing.Size(240, 20);
            this._elementDateFormat.TabIndex = 5;
            this._elementDateFormat.Visible = false;
            this._elementDateFormat.SelectedIndexChanged += new System.EventHandler(this._elementDateFormat_SelectedIndexChanged);
            // 
            // _elementLabel
            // 
            this._elementLabel.Location = new System.Drawing.Point(13, 104);
            this._elementLabel.Name = "_elementLabel";
            this._elementLabel.Size = new System.Drawing.Size(26, 13);
            this._elementLabel.TabIndex = 20;
            this._elementLabel.Text = "Text:";
            // 
            // _elementText
            // 
            this._elementText.Location = new System.Drawing.Point(13, 123);
            this._elementText.Name = "_elementText";
            this._elementText.Size = new System.Drawing.Size(240, 20);
            this._elementText.TabIndex = 2;
            this._elementText.EditValueChanged += new System.EventHandler(this._elementText_EditValueChanged);
            // 
            // btnSelectImage
            // 
            this.btnSelectImage.Location = new System.Drawing.Point(178, 27);
            this.btnSelectImage.Name = "btnSelectImage";
            this.btnSelectImage.Size = new System.Drawing.Size(75, 23);
            this.btnSelectImage.TabIndex = 2;
            this.btnSelectImage.Text = "Select Image";
            this.btnSelectImage.Visible = false;
            this.btnSelectImage.Click += new System.EventHandler(this.btnSelectImage_Click);
            // 
            // _elementImage
            // 
            this._elementImage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._elementImage.Location = new System.Drawing.Point(13, 55);
            this._elementImage.Name = "_elementImage";
            this._elementImage.Size = new System.Drawing.Size(240, 102);
            this._elementImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._elementImage.TabIndex = 32;
            this._elementImage.TabStop = false;
            this._elementImage.Visible = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "Image files|*.jpeg;*.jpg;*.bmp;*.png;*.tif|All files|*.*";
            // 
            // ReportPageHeaderFooterElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._elementMainPanel);
            this.Name = "ReportPageHeaderFooterElement";
            this.Size = new System.Drawing.Size(265, 168);
            ((System.ComponentModel.ISupportInitialize)(this._elementMainPanel)).EndInit();
            this._elementMainPanel.ResumeLayout(false);
            this._elementMainPanel.PerformLayout();
            this._elementFontPanel.ResumeLayout(false);
            this._elementFontPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._elementFontSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._elementFont.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._elementType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._elementPNumberFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._elementDateFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._elementText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._elementImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
