// Stand-in for DevExpress.XtraEditors.Repository: the settings ("Properties") of each editor, also used for grid in-place editors.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using IEditorOwner = DevExpress.XtraEditors.IEditorOwner;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings shared by every editor: appearance, read-only state, formats and the value events.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public RepositoryItem()
        {
            Appearance = new AppearanceObject(); AppearanceDisabled = new AppearanceObject(); AppearanceReadOnly = new AppearanceObject(); AppearanceFocused = new AppearanceObject();
            DisplayFormat = new FormatInfo(); EditFormat = new FormatInfo(); LookAndFeel = new UserLookAndFeel(this);
            AllowFocused = true; AutoHeight = true; AllowMouseWheel = true;
        }
        public string Name { get; set; }
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceDisabled { get; private set; }
        public AppearanceObject AppearanceReadOnly { get; private set; }
        public AppearanceObject AppearanceFocused { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; (OwnerEdit as IEditorOwner)?.RefreshDisplayText(); } }
        bool readOnly;
        public bool AllowFocused { get; set; }
        public bool AutoHeight { get; set; }
        public bool AllowMouseWheel { get; set; }
        public DefaultBoolean AllowHtmlDraw { get; set; }
        public bool UseReadOnlyAppearance { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public string NullText { get; set; }
        public int EditValueChangedDelay { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public ExportMode ExportMode { get; set; }
        /// <summary>The editor these settings belong to; null for a grid's repository item.</summary>
        public Control OwnerEdit { get; internal set; }
        public virtual string EditorTypeName { get { return GetType().Name.Replace("RepositoryItem", string.Empty); } }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event ConvertEditValueEventHandler FormatEditValue;
        public event ConvertEditValueEventHandler ParseEditValue;
        public event EventHandler PropertiesChanged;
        public event EventHandler Validating;
        public event EventHandler Modified;
        internal void RaiseModified(object sender) { Modified?.Invoke(sender, EventArgs.Empty); }
        public event EventHandler Click;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown;
        internal void RaiseEditValueChanged(object sender) { EditValueChanged?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) { EditValueChanging?.Invoke(sender, e); }
        internal void RaisePropertiesChanged() { PropertiesChanged?.Invoke(this, EventArgs.Empty); }
        public virtual void BeginInit() { }
        public virtual void EndInit() { RaisePropertiesChanged(); }
        /// <summary>
        /// BeginUpdate suspends nothing here, and EndUpdate, EndInit and the look-up DataSource
        /// setter are the only places that raise PropertiesChanged. Other setters change their
        /// value silently. In DevExpress, property changes raise PropertiesChanged themselves, and
        /// BeginUpdate holds those notifications back until EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { RaisePropertiesChanged(); }
        /// <summary>
        /// This stub copies only ReadOnly, NullText and the display format's type and string, and
        /// no subclass adds to it. DevExpress's Assign also copies the remaining settings, such as
        /// appearances, EditFormat and each editor's own properties.
        /// </summary>
        public virtual void Assign(RepositoryItem item) { if (item == null) return; ReadOnly = item.ReadOnly; NullText = item.NullText; DisplayFormat.FormatType = item.DisplayFormat.FormatType; DisplayFormat.FormatString = item.DisplayFormat.FormatString; }
        /// <summary>
        /// The clone carries only what Assign copies. For example, a cloned
        /// RepositoryItemLookUpEdit has no DataSource, ValueMember, DisplayMember or columns, and a
        /// cloned RepositoryItemTextEdit has a fresh, empty Mask.
        /// </summary>
        public virtual RepositoryItem Clone() { var clone = (RepositoryItem)Activator.CreateInstance(GetType()); clone.Assign(this); return clone; }

        /// <summary>Text the editor shows for a value: the display format, then the CustomDisplayText handlers.</summary>
        public virtual string GetDisplayText(object editValue)
        {
            var text = FormatValue(editValue);
            return RaiseCustomDisplayText(editValue, text);
        }
        public virtual string GetDisplayText(FormatInfo format, object editValue)
        {
            var text = format != null && format.FormatType != FormatType.None ? format.GetDisplayText(editValue) : FormatValue(editValue);
            return RaiseCustomDisplayText(editValue, text);
        }
        internal string RaiseCustomDisplayText(object editValue, string text)
        {
            if (CustomDisplayText == null) return text;
            var e = new CustomDisplayTextEventArgs(editValue, text);
            CustomDisplayText(OwnerEdit ?? (object)this, e);
            return e.DisplayText;
        }
        protected virtual string FormatValue(object editValue)
        {
            if (editValue == null || editValue == DBNull.Value) return NullText ?? string.Empty;
            if (DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(DisplayFormat.FormatString)) return DisplayFormat.GetDisplayText(editValue);
            return Convert.ToString(editValue, CultureInfo.CurrentCulture);
        }
        internal object RaiseParseEditValue(object value)
        {
            if (ParseEditValue == null) return value;
            var e = new ConvertEditValueEventArgs(value);
            ParseEditValue(OwnerEdit ?? (object)this, e);
            return e.Value;
        }
    }

    public enum ExportMode { Default, Value, DisplayText }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var item in items) Add(item); }
        public new RepositoryItem Add(RepositoryItem item) { base.Add(item); return item; }
        public RepositoryItem Add(string editorName) { var type = Type.GetType("DevExpress.XtraEditors.Repository.RepositoryItem" + editorName); var item = type == null ? new RepositoryItemTextEdit() : (RepositoryItem)Activator.CreateInstance(type); Add(item); return item; }
        public RepositoryItem this[string name] { get { foreach (var item in this) if (item.Name == name) return item; return null; } }
    }

    public class PersistentRepository : Component
    {
        public PersistentRepository() { Items = new RepositoryItemCollection(); }
        public PersistentRepository(IContainer container) : this() { container?.Add(this); }
        public RepositoryItemCollection Items { get; private set; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public RepositoryItemTextEdit() { Mask = new MaskProperties(); }
        public MaskProperties Mask { get; private set; }
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public int MaxLength { get; set; }
        public bool UseSystemPasswordChar { get; set; }
        public char PasswordChar { get; set; }
        public bool ValidateOnEnterKey { get; set; }
        public bool HideSelection { get; set; } = true;
        public CharacterCasing CharacterCasing { get; set; }
        public event BeforeShowMenuEventHandler BeforeShowMenu;
        internal void RaiseBeforeShowMenu(object sender, BeforeShowMenuEventArgs e) { BeforeShowMenu?.Invoke(sender, e); }
        public DefaultBoolean AllowNullInput { get; set; }

        /// <summary>A numeric or date mask shown as the display format formats the value with the mask.</summary>
        protected override string FormatValue(object editValue)
        {
            if (editValue != null && editValue != DBNull.Value && DisplayFormat.FormatType == FormatType.None && Mask.UseMaskAsDisplayFormat && !string.IsNullOrEmpty(Mask.EditMask)
                && (Mask.MaskType == MaskType.Numeric || Mask.MaskType == MaskType.DateTime || Mask.MaskType == MaskType.DateTimeAdvancingCaret) && editValue is IFormattable formattable)
            {
                try { return formattable.ToString(Mask.EditMask, CultureInfo.CurrentCulture); } catch (FormatException) { }
            }
            return base.FormatValue(editValue);
        }

        /// <summary>The value typed text stands for: a number under a numeric mask, a date under a date mask, else the text.</summary>
        internal virtual object ParseText(string text)
        {
            if (string.IsNullOrEmpty(text)) return AllowNullInput == DefaultBoolean.True ? null : (object)text;
            switch (Mask.MaskType)
            {
                case MaskType.Numeric:
                    decimal number;
                    if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out number)) return Mask.EditMask != null && Mask.EditMask.ToLowerInvariant().StartsWith("p") ? number / 100m : number;
                    var trimmed = text.Trim().TrimEnd('%');
                    if (decimal.TryParse(trimmed, NumberStyles.Any, CultureInfo.CurrentCulture, out number)) return text.Trim().EndsWith("%") ? number / 100m : number;
                    return text;
                case MaskType.DateTime:
                case MaskType.DateTimeAdvancingCaret:
                    DateTime date;
                    return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? (object)date : text;
                default:
                    return text;
            }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit() { Buttons = new EditorButtonCollection(); Buttons.Add(new EditorButton()); }
        public EditorButtonCollection Buttons { get; private set; }
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        /// <summary>
        /// This stub raises ButtonPressed and then ButtonClick together, from one call. In
        /// DevExpress, ButtonPressed fires when the button is pressed down, and ButtonClick fires
        /// only after a full click on it.
        /// </summary>
        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { ButtonPressed?.Invoke(sender, e); ButtonClick?.Invoke(sender, e); }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase() { Buttons[0].Kind = ButtonPredefines.Combo; }
        public bool PopupSizeable { get; set; }
        public Size PopupFormMinSize { get; set; }
        public bool ShowPopupCloseButton { get; set; }
        public KeyShortcut CloseUpKey { get; set; }
        public bool ImmediatePopup { get; set; }
        public DefaultBoolean AllowDropDownWhenReadOnly { get; set; }
        public ShowDropDown ShowDropDown { get; set; }
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;
        public event CancelEventHandler QueryPopUp;
        public event CancelEventHandler QueryCloseUp;
        public event EventHandler Popup;
        internal void RaisePopup(object sender) { Popup?.Invoke(sender, EventArgs.Empty); }
        internal bool RaiseQueryPopUp(object sender) { var e = new CancelEventArgs(); QueryPopUp?.Invoke(sender, e); return !e.Cancel; }
        /// <summary>
        /// This stub reads no Cancel that a QueryCloseUp handler sets, and it raises CloseUp in
        /// every case. In DevExpress, a QueryCloseUp handler that sets Cancel keeps the popup open,
        /// and CloseUp does not follow.
        /// </summary>
        internal void RaiseCloseUp(object sender, CloseUpEventArgs e) { var q = new CancelEventArgs(); QueryCloseUp?.Invoke(sender, q); CloseUp?.Invoke(sender, e); }
        internal void RaiseClosed(object sender, ClosedEventArgs e) { Closed?.Invoke(sender, e); }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(); DropDownRows = 7; }
        public ComboBoxItemCollection Items { get; private set; }
        public int DropDownRows { get; set; }
        public bool UseDropDownRowsAsMaxCount { get; set; }
        public bool AutoComplete { get; set; } = true;
        public bool Sorted { get; set; }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        internal void RaiseSelectedIndexChanged(object sender) { SelectedIndexChanged?.Invoke(sender, EventArgs.Empty); SelectedValueChanged?.Invoke(sender, EventArgs.Empty); }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public object SmallImages { get; set; }
        protected override string FormatValue(object editValue)
        {
            foreach (var item in Items.Cast<object>()) if (item is ImageComboBoxItem imageItem && Equals(imageItem.Value, editValue)) return imageItem.Description;
            return base.FormatValue(editValue);
        }
    }

    public class RepositoryItemFontEdit : RepositoryItemComboBox { }
    public class RepositoryItemColorEdit : RepositoryItemPopupBase { public bool StoreColorAsInteger { get; set; } public bool ShowSystemColors { get; set; } = true; public bool ShowWebColors { get; set; } = true; }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public PopupContainerControl PopupControl { get; set; }
        public event QueryResultValueEventHandler QueryResultValue;
        public event QueryDisplayTextEventHandler QueryDisplayText;
        internal object RaiseQueryResultValue(object sender, object value) { var e = new QueryResultValueEventArgs(value); QueryResultValue?.Invoke(sender, e); return e.Value; }
        protected override string FormatValue(object editValue)
        {
            var text = base.FormatValue(editValue);
            if (QueryDisplayText == null) return text;
            var e = new QueryDisplayTextEventArgs(editValue, text);
            QueryDisplayText(OwnerEdit ?? (object)this, e);
            return e.DisplayText;
        }
    }

    /// <summary>Settings of a look-up: its list (DataSource), the member shown and the member that is the value.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        public RepositoryItemLookUpEdit() { Columns = new LookUpColumnInfoCollection(); DropDownRows = 7; ShowHeader = true; ShowFooter = true; }
        object dataSource;
        IBindingList observed;
        /// <summary>The list of rows; its changes are reported through ListChanged.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (observed != null) observed.ListChanged -= OnListChanged;
                dataSource = value;
                observed = BoundData.GetList(value) as IBindingList;
                if (observed != null) observed.ListChanged += OnListChanged;
                (OwnerEdit as IEditorOwner)?.RefreshDisplayText();
                RaisePropertiesChanged();
            }
        }
        void OnListChanged(object sender, ListChangedEventArgs e) { ListChanged?.Invoke(this, e); (OwnerEdit as IEditorOwner)?.RefreshDisplayText(); }
        public event ListChangedEventHandler ListChanged;
        public int DropDownItemHeight { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public LookUpColumnInfoCollection Columns { get; private set; }
        public bool ShowHeader { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowLines { get; set; }
        public int DropDownRows { get; set; }
        public bool UseDropDownRowsAsMaxCount { get; set; }
        public BestFitMode BestFitMode { get; set; }
        public SearchMode SearchMode { get; set; }
        public int PopupWidth { get; set; }
        public event ProcessNewValueEventHandler ProcessNewValue;
        internal IList List { get { return BoundData.GetList(dataSource); } }

        /// <summary>The row of the list whose value member equals the key, or null.</summary>
        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            var list = List;
            if (list == null || keyValue == null) return null;
            foreach (var row in list)
                if (KeyEquals(ValueOf(row), keyValue)) return row;
            return null;
        }
        public object GetDisplayValueByKeyValue(object keyValue)
        {
            var row = GetDataSourceRowByKeyValue(keyValue);
            return row == null ? null : string.IsNullOrEmpty(DisplayMember) ? row : BoundData.GetValue(row, DisplayMember);
        }
        public object GetKeyValueByDisplayText(string displayText)
        {
            var list = List;
            if (list == null) return null;
            foreach (var row in list)
                if (string.Equals(Convert.ToString(DisplayOf(row)), displayText)) return ValueOf(row);
            return null;
        }
        public object GetDataSourceValue(string fieldName, int rowIndex)
        {
            var list = List;
            return list == null || rowIndex < 0 || rowIndex >= list.Count ? null : BoundData.GetValue(list[rowIndex], fieldName);
        }
        public int GetDataSourceRowIndex(string fieldName, object value)
        {
            var list = List;
            if (list == null) return -1;
            for (var i = 0; i < list.Count; i++) if (KeyEquals(BoundData.GetValue(list[i], fieldName), value)) return i;
            return -1;
        }
        /// <summary>One visible column for each field of the list's rows.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            foreach (PropertyDescriptor property in BoundData.GetProperties(List)) Columns.Add(new LookUpColumnInfo(property.Name, property.DisplayName));
        }
        public void ForceInitialize() { }
        internal object ValueOf(object row) { return string.IsNullOrEmpty(ValueMember) ? row : BoundData.GetValue(row, ValueMember); }
        internal object DisplayOf(object row) { return string.IsNullOrEmpty(DisplayMember) ? row : BoundData.GetValue(row, DisplayMember); }
        internal bool RaiseProcessNewValue(object sender, ProcessNewValueEventArgs e) { ProcessNewValue?.Invoke(sender, e); return e.Handled; }
        internal static bool KeyEquals(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null) return false;
            try { return a is IConvertible && b is IConvertible && Equals(Convert.ChangeType(b, a.GetType(), CultureInfo.InvariantCulture), a); } catch (Exception) { return false; }
        }
        protected override string FormatValue(object editValue)
        {
            if (editValue == null || editValue == DBNull.Value) return NullText ?? string.Empty;
            var row = GetDataSourceRowByKeyValue(editValue);
            if (row == null) return NullText ?? string.Empty;
            var display = DisplayOf(row);
            return DisplayFormat.FormatType != FormatType.None ? DisplayFormat.GetDisplayText(display) : Convert.ToString(display, CultureInfo.CurrentCulture);
        }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEdit { }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit() { CalendarTimeProperties = new RepositoryItemTimeEdit(); MinValue = DateTime.MinValue; MaxValue = DateTime.MaxValue; ShowToday = true; }
        public RepositoryItemTimeEdit CalendarTimeProperties { get; private set; }
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public bool ShowToday { get; set; }
        public DefaultBoolean CalendarTimeEditing { get; set; }
        public bool ShowMonthHeaders { get; set; }
        public DefaultBoolean ShowMonthNavigationButtons { get; set; }
        public DefaultBoolean ShowYearNavigationButtons { get; set; }
        protected override string FormatValue(object editValue)
        {
            if (editValue is DateTime date && (DisplayFormat.FormatType == FormatType.None || string.IsNullOrEmpty(DisplayFormat.FormatString)))
                return date.ToString(Mask.UseMaskAsDisplayFormat && !string.IsNullOrEmpty(Mask.EditMask) ? Mask.EditMask : "d", CultureInfo.CurrentCulture);
            return base.FormatValue(editValue);
        }
        internal override object ParseText(string text)
        {
            DateTime date;
            if (string.IsNullOrEmpty(text)) return null;
            return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? (object)date : null;
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        protected override string FormatValue(object editValue)
        {
            if (editValue is DateTime time && (DisplayFormat.FormatType == FormatType.None || string.IsNullOrEmpty(DisplayFormat.FormatString))) return time.ToString("T", CultureInfo.CurrentCulture);
            return base.FormatValue(editValue);
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemSpinEdit() { Increment = 1m; Buttons[0].Kind = ButtonPredefines.SpinUp; }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; }
        public bool IsFloatValue { get; set; } = true;
        public event SpinEventHandler Spin;
        internal bool RaiseSpin(object sender, SpinEventArgs e) { Spin?.Invoke(sender, e); return e.Handled; }
        /// <summary>The value kept within MinValue and MaxValue when a range is set.</summary>
        internal decimal Limit(decimal value)
        {
            if (MinValue == 0m && MaxValue == 0m) return value;
            return Math.Max(MinValue, Math.Min(MaxValue, value));
        }
        internal override object ParseText(string text)
        {
            decimal number;
            var trimmed = (text ?? string.Empty).Trim().TrimEnd('%');
            return decimal.TryParse(trimmed, NumberStyles.Any, CultureInfo.CurrentCulture, out number) ? (object)Limit(number) : (object)0m;
        }
    }

    public class RepositoryItemCalcEdit : RepositoryItemPopupBase { public int Precision { get; set; } }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get; set; }
        public bool AcceptsReturn { get; set; } = true;
        public bool WordWrap { get; set; } = true;
    }

    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase { public bool ShowIcon { get; set; } public ScrollBars ScrollBars { get; set; } }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public bool SingleClick { get; set; }
        public event OpenLinkEventHandler OpenLink;
        internal bool RaiseOpenLink(object sender, OpenLinkEventArgs e) { OpenLink?.Invoke(sender, e); return e.Handled; }
    }

    /// <summary>Settings of a check box editor: its caption, the values that stand for checked and unchecked, and its glyph.</summary>
    public class BaseRepositoryItemCheckEdit : RepositoryItem
    {
        public BaseRepositoryItemCheckEdit() { ValueChecked = true; ValueUnchecked = false; DisplayValueChecked = "Checked"; DisplayValueUnchecked = "Unchecked"; DisplayValueGrayed = "Grayed"; }
        public string Caption { get { return caption; } set { caption = value; (OwnerEdit as IEditorOwner)?.RefreshDisplayText(); } }
        string caption;
        public object ValueChecked { get; set; }
        public object ValueUnchecked { get; set; }
        public object ValueGrayed { get; set; }
        public string DisplayValueChecked { get; set; }
        public string DisplayValueUnchecked { get; set; }
        public string DisplayValueGrayed { get; set; }
        public bool AllowGrayed { get; set; }
        public CheckStyles CheckStyle { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public bool FullFocusRect { get; set; }
        public bool AutoWidth { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        internal void RaiseCheckedChanged(object sender) { CheckedChanged?.Invoke(sender, EventArgs.Empty); CheckStateChanged?.Invoke(sender, EventArgs.Empty); }
        internal CheckState StateOf(object value)
        {
            if (RepositoryItemLookUpEdit.KeyEquals(ValueChecked, value)) return CheckState.Checked;
            if (RepositoryItemLookUpEdit.KeyEquals(ValueUnchecked, value)) return CheckState.Unchecked;
            if (value is bool flag) return flag ? CheckState.Checked : CheckState.Unchecked;
            return AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
        }
        internal object ValueOf(CheckState state)
        {
            return state == CheckState.Checked ? ValueChecked : state == CheckState.Unchecked ? ValueUnchecked : ValueGrayed;
        }
        protected override string FormatValue(object editValue)
        {
            var state = StateOf(editValue);
            return state == CheckState.Checked ? DisplayValueChecked : state == CheckState.Unchecked ? DisplayValueUnchecked : DisplayValueGrayed;
        }
    }

    public class RepositoryItemCheckEdit : BaseRepositoryItemCheckEdit { }
    public class RepositoryItemToggleSwitch : RepositoryItemCheckEdit { public string OnText { get; set; } = "On"; public string OffText { get; set; } = "Off"; public bool ShowText { get; set; } = true; }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items = new RadioGroupItemCollection(); }
        public RadioGroupItemCollection Items { get; private set; }
        public int Columns { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public event EventHandler SelectedIndexChanged;
        internal void RaiseSelectedIndexChanged(object sender) { SelectedIndexChanged?.Invoke(sender, EventArgs.Empty); }
        protected override string FormatValue(object editValue)
        {
            var item = Items.GetItemByValue(editValue);
            return item != null ? item.Description : base.FormatValue(editValue);
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureSizeMode SizeMode { get; set; }
        public DefaultBoolean ShowZoomSubMenu { get; set; }
        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
        public bool AllowDisposeImage { get; set; }
        protected override string FormatValue(object editValue) { return string.Empty; }
    }

    public class RepositoryItemImageEdit : RepositoryItemPictureEdit { }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Step { get; set; } = 10;
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public Padding ProgressPadding { get; set; }
        public bool FlowAnimationEnabled { get; set; }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItemProgressBar { }
}
