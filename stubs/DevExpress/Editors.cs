// Stand-in for DevExpress XtraEditors: editors built on Windows Forms controls that keep EditValue and Text in step and raise the value events.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum LabelLineOrientation { Default, Horizontal, Vertical }
    public enum LineLocation { Default, Top, Bottom, Left, Right, Center }
    public enum FindMode { Default, Always, FindClick }
    public enum PopupCloseMode { Normal, Immediate, Cancel, CloseUpKey, ButtonClick }
    public enum MessageBeepSound { None, Asterisk, Beep, Exclamation, Hand, Question }

    /// <summary>The settings of a message box: its text, caption, buttons and icon.</summary>
    public class XtraMessageBoxArgs
    {
        public string Text { get; set; }
        public string Caption { get; set; }
        public DialogResult[] Buttons { get; set; }
        public Icon Icon { get; set; }
        /// <summary>
        /// Show never reads this, so the Windows Forms box plays the sound that goes with its icon
        /// and not the sound set here.
        /// </summary>
        public MessageBeepSound MessageBeepSound { get; set; }
        public int DefaultButtonIndex { get; set; }
        public IWin32Window Owner { get; set; }
        /// <summary>Raised with the message form before it shows; the stand-in shows a Windows Forms message box, which has no such form.</summary>
        public event EventHandler<XtraMessageShowingArgs> Showing;
    }

    public class XtraMessageShowingArgs : EventArgs
    {
        public XtraMessageShowingArgs(Form form) { Form = form; }
        public Form Form { get; private set; }
    }
    public enum FormBorderEffect { Default, None, Shadow, Glow }

    /// <summary>An editor whose settings changed (read-only state, caption, list) and must show them again.</summary>
    internal interface IEditorOwner
    {
        void RefreshDisplayText();
    }

    /// <summary>
    /// The editors' properties and events as Windows Forms binding sees them: a value a binding
    /// writes into an editor (the source's value being shown) comes without EditValueChanging,
    /// which asks about the user's and the code's changes (the bound editors' handlers warn or
    /// refuse there), and the bindings do not read it back while it is written, as under .NET
    /// (Mono's bindings read the control again from its change events at once).
    /// </summary>
    sealed class BoundEditDescriptionProvider : TypeDescriptionProvider
    {
        public BoundEditDescriptionProvider() : base(TypeDescriptor.GetProvider(typeof(Control))) { }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new EditDescriptor(base.GetTypeDescriptor(objectType, instance));
        }

        sealed class EditDescriptor : CustomTypeDescriptor
        {
            public EditDescriptor(ICustomTypeDescriptor parent) : base(parent) { }
            public override PropertyDescriptorCollection GetProperties() { return Wrap(base.GetProperties()); }
            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes) { return Wrap(base.GetProperties(attributes)); }
            public override EventDescriptorCollection GetEvents() { return Wrap(base.GetEvents()); }
            public override EventDescriptorCollection GetEvents(Attribute[] attributes) { return Wrap(base.GetEvents(attributes)); }
            static EventDescriptorCollection Wrap(EventDescriptorCollection events)
            {
                return new EventDescriptorCollection(events.Cast<EventDescriptor>().Select(e => (EventDescriptor)new BoundEvent(e)).ToArray(), true);
            }
            static PropertyDescriptorCollection Wrap(PropertyDescriptorCollection properties)
            {
                return new PropertyDescriptorCollection(properties.Cast<PropertyDescriptor>().Select(p => (PropertyDescriptor)new BoundProperty(p)).ToArray(), true);
            }
        }

        sealed class BoundProperty : PropertyDescriptor
        {
            readonly PropertyDescriptor inner;
            public BoundProperty(PropertyDescriptor inner) : base(inner) { this.inner = inner; }
            public override Type ComponentType { get { return inner.ComponentType; } }
            public override bool IsReadOnly { get { return inner.IsReadOnly; } }
            public override Type PropertyType { get { return inner.PropertyType; } }
            public override bool SupportsChangeEvents { get { return inner.SupportsChangeEvents; } }
            public override bool CanResetValue(object component) { return inner.CanResetValue(component); }
            public override object GetValue(object component) { return inner.GetValue(component); }
            public override void ResetValue(object component) { inner.ResetValue(component); }
            public override bool ShouldSerializeValue(object component) { return inner.ShouldSerializeValue(component); }
            public override void AddValueChanged(object component, EventHandler handler) { inner.AddValueChanged(component, handler); }
            public override void RemoveValueChanged(object component, EventHandler handler) { inner.RemoveValueChanged(component, handler); }
            public override void SetValue(object component, object value)
            {
                var edit = component as BaseEdit;
                if (edit != null) edit.bindingWrites++;
                try { inner.SetValue(component, value); }
                finally { if (edit != null) edit.bindingWrites--; }
            }
        }

        /// <summary>A change event as the bindings subscribe to it: quiet while a binding writes the editor.</summary>
        sealed class BoundEvent : EventDescriptor
        {
            readonly EventDescriptor inner;
            public BoundEvent(EventDescriptor inner) : base(inner) { this.inner = inner; }
            public override Type ComponentType { get { return inner.ComponentType; } }
            public override Type EventType { get { return inner.EventType; } }
            public override bool IsMulticast { get { return inner.IsMulticast; } }
            public override void AddEventHandler(object component, Delegate value)
            {
                var edit = component as BaseEdit;
                var handler = value as EventHandler;
                if (edit == null || handler == null)
                {
                    inner.AddEventHandler(component, value);
                    return;
                }
                EventHandler quiet = (sender, e) => { if (edit.bindingWrites == 0) handler(sender, e); };
                edit.bindingHandlers[value] = quiet;
                inner.AddEventHandler(component, quiet);
            }
            public override void RemoveEventHandler(object component, Delegate value)
            {
                var edit = component as BaseEdit;
                EventHandler quiet;
                if (edit != null && edit.bindingHandlers.TryGetValue(value, out quiet))
                {
                    edit.bindingHandlers.Remove(value);
                    inner.RemoveEventHandler(component, quiet);
                }
                else inner.RemoveEventHandler(component, value);
            }
        }
    }

    /// <summary>
    /// The controls' bindings follow their sources as under .NET: when the source raises
    /// PropertyChanged for a bound member (or with an empty name), the bindings of that source
    /// (its binding manager, one for the source in the controls' binding context) read their
    /// members again. .NET's bindings hear it through the member's value-changed event; Mono 6.8's
    /// do not (they hear only a MemberChanged event of the source).
    /// </summary>
    static class BindingSources
    {
        internal static void Follow(Control control)
        {
            // Mono raises CollectionChanged twice for each binding added.
            var followed = new System.Collections.Generic.HashSet<Binding>();
            control.DataBindings.CollectionChanged += (sender, e) =>
            {
                var binding = e.Element as Binding;
                if (e.Action != CollectionChangeAction.Add || binding == null || binding.DataSource is IList || binding.DataSource is IListSource
                    || binding.BindingMemberInfo.BindingPath.Length > 0 || !followed.Add(binding)) return;
                var source = binding.DataSource;
                var property = TypeDescriptor.GetProperties(source).Find(binding.BindingMemberInfo.BindingField, true);
                if (property == null) return;
                EventHandler read = null;
                read = (s, a) =>
                {
                    if (!control.DataBindings.Cast<Binding>().Contains(binding)) { property.RemoveValueChanged(source, read); followed.Remove(binding); }
                    else if (binding.BindingManagerBase != null) foreach (var bound in binding.BindingManagerBase.Bindings.Cast<Binding>().ToList()) bound.ReadValue();
                };
                property.AddValueChanged(source, read);
            };
        }
    }

    /// <summary>Base of the editors: holds EditValue and raises EditValueChanging (which may cancel) and EditValueChanged.</summary>
    [TypeDescriptionProvider(typeof(BoundEditDescriptionProvider))]
    public class BaseEdit : Control, ISupportInitialize, IEditorOwner
    {
        readonly RepositoryItem properties;
        object editValue;
        // Set while a Windows Forms binding writes one of the editor's properties.
        internal int bindingWrites;
        // The bindings' change handlers, by the handler each binding gave.
        internal readonly System.Collections.Generic.Dictionary<Delegate, EventHandler> bindingHandlers = new System.Collections.Generic.Dictionary<Delegate, EventHandler>();

        public BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.OwnerEdit = this;
            BindingSources.Follow(this);
        }

        internal virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }
        public RepositoryItem Properties { get { return properties; } }
        public virtual string EditorTypeName { get { return properties.EditorTypeName; } }

        public virtual object EditValue
        {
            get { return editValue; }
            set { SetEditValue(value, true); }
        }
        public object OldEditValue { get; private set; }
        public bool IsModified { get; set; }
        public bool ReadOnly { get { return properties.ReadOnly; } set { properties.ReadOnly = value; RefreshDisplayText(); } }
        /// <summary>
        /// This is only stored: pressing Enter does not move focus to the next control, as it does
        /// in DevExpress editors.
        /// </summary>
        public bool EnterMoveNextControl { get; set; }
        /// <summary>
        /// This is only stored: setting it shows no error icon inside the editor, as DevExpress
        /// editors do.
        /// </summary>
        public string ErrorText { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public UserLookAndFeel LookAndFeel { get { return properties.LookAndFeel; } }
        public ToolTipController ToolTipController { get; set; }
        /// <summary>
        /// This is only stored, so no tooltip appears on hover, while DevExpress shows this text.
        /// </summary>
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public virtual bool IsPopupOpen { get { return false; } }
        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }

        public event EventHandler EditValueChanged { add { properties.EditValueChanged += value; } remove { properties.EditValueChanged -= value; } }
        public event ChangingEventHandler EditValueChanging { add { properties.EditValueChanging += value; } remove { properties.EditValueChanging -= value; } }
        public event CustomDisplayTextEventHandler CustomDisplayText { add { properties.CustomDisplayText += value; } remove { properties.CustomDisplayText -= value; } }
        public event ConvertEditValueEventHandler FormatEditValue { add { properties.FormatEditValue += value; } remove { properties.FormatEditValue -= value; } }
        public event ConvertEditValueEventHandler ParseEditValue { add { properties.ParseEditValue += value; } remove { properties.ParseEditValue -= value; } }
        public event EventHandler Modified;

        /// <summary>Sets the value: EditValueChanging may cancel it or replace it; then EditValueChanged. The shown text follows unless the value came from typing.</summary>
        internal bool SetEditValue(object value, bool refreshText)
        {
            // Under Mono, Windows Forms binding hands an editor bound to a source property without
            // a value DBNull.Value where .NET hands it null: the editor holds no value either way.
            if (value == DBNull.Value) value = null;
            if (ValueEquals(editValue, value)) return true;
            var changing = new ChangingEventArgs(editValue, value);
            if (bindingWrites == 0) properties.RaiseEditValueChanging(this, changing);
            if (changing.Cancel)
            {
                RefreshDisplayText();
                return false;
            }
            OldEditValue = editValue;
            editValue = changing.NewValue;
            IsModified = true;
            if (refreshText) RefreshDisplayText();
            OnEditValueChanged();
            return true;
        }

        protected virtual void OnEditValueChanged()
        {
            properties.RaiseEditValueChanged(this);
            // Modified tells of edits (the bound editors' handlers mark their records changed or a
            // change as the user's there), not of the source's values a binding shows.
            if (bindingWrites == 0) Modified?.Invoke(this, EventArgs.Empty);
        }

        internal static bool ValueEquals(object a, object b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a == null || b == null) return false;
            return a.GetType() == b.GetType() && Equals(a, b);
        }

        /// <summary>Shows the text of the current value again.</summary>
        public virtual void RefreshDisplayText() { Invalidate(); }
        void IEditorOwner.RefreshDisplayText() { RefreshDisplayText(); }

        public override string Text
        {
            get { return properties.GetDisplayText(EditValue); }
            set { EditValue = value; }
        }

        public virtual bool DoValidate()
        {
            var e = new CancelEventArgs();
            OnValidating(e);
            if (e.Cancel) return false;
            OnValidated(EventArgs.Empty);
            return true;
        }
        public virtual void SelectAll() { }
        public virtual void Reset() { EditValue = null; }
        public virtual void BeginInit() { properties.BeginInit(); }
        public virtual void EndInit() { properties.EndInit(); }
    }

    /// <summary>A one-line text editor: an inner TextBox shows the formatted value; typing sets EditValue (a number or date under a mask).</summary>
    public class TextEdit : BaseEdit
    {
        readonly TextBox box;
        bool updatingBox;

        public TextEdit()
        {
            box = CreateBox();
            box.Dock = DockStyle.Fill;
            box.TextChanged += (s, e) => OnBoxTextChanged();
            box.Leave += (s, e) => RefreshDisplayText();
            box.KeyDown += (s, e) => OnKeyDown(e);
            box.KeyPress += (s, e) => OnKeyPress(e);
            box.KeyUp += (s, e) => OnKeyUp(e);
            box.Click += (s, e) => OnClick(e);
            box.DoubleClick += (s, e) => OnDoubleClick(e);
            box.MouseDown += (s, e) => OnMouseDown(e);
            box.MouseUp += (s, e) => OnMouseUp(e);
            Controls.Add(box);
        }

        internal virtual TextBox CreateBox() { return new TextBox(); }
        internal TextBox Box { get { return box; } }
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }
        protected override Size DefaultSize { get { return new Size(100, 20); } }

        public override string Text
        {
            get { return box.Text; }
            set { EditValue = Properties.RaiseParseEditValue(value); }
        }
        public int SelectionStart { get { return box.SelectionStart; } set { box.SelectionStart = value; } }
        public int SelectionLength { get { return box.SelectionLength; } set { box.SelectionLength = value; } }
        public string SelectedText { get { return box.SelectedText; } set { box.SelectedText = value; } }
        public override void SelectAll() { box.SelectAll(); }
        public void Select(int start, int length) { box.Select(start, length); }
        public void DeselectAll() { box.DeselectAll(); }
        public bool CanUndo { get { return box.CanUndo; } }
        public void Undo() { box.Undo(); }
        public void Copy() { box.Copy(); }
        public void Paste() { box.Paste(); }
        public void Cut() { box.Cut(); }
        public void ScrollToCaret() { box.ScrollToCaret(); }

        public override void RefreshDisplayText()
        {
            var text = Properties.GetDisplayText(EditValue);
            box.ReadOnly = Properties.ReadOnly;
            box.UseSystemPasswordChar = Properties.UseSystemPasswordChar;
            if (Properties.PasswordChar != '\0') box.PasswordChar = Properties.PasswordChar;
            if (Properties.MaxLength > 0) box.MaxLength = Properties.MaxLength;
            if (box.Text == text) return;
            updatingBox = true;
            try { box.Text = text; }
            finally { updatingBox = false; }
            OnTextChanged(EventArgs.Empty);
        }

        void OnBoxTextChanged()
        {
            if (updatingBox) return;
            SetEditValue(Properties.RaiseParseEditValue(ParseBoxText(box.Text)), false);
            OnTextChanged(EventArgs.Empty);
        }

        internal virtual object ParseBoxText(string text) { return Properties.ParseText(text); }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (box.CanFocus) box.Focus(); }
    }

    public class ButtonEdit : TextEdit
    {
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }
        public event ButtonPressedEventHandler ButtonClick { add { Properties.ButtonClick += value; } remove { Properties.ButtonClick -= value; } }
        public event ButtonPressedEventHandler ButtonPressed { add { Properties.ButtonPressed += value; } remove { Properties.ButtonPressed -= value; } }
        /// <summary>Presses a button of the editor: raises ButtonPressed and ButtonClick.</summary>
        public void PerformClick(EditorButton button) { Properties.RaiseButtonClick(this, new ButtonPressedEventArgs(button)); }
    }

    /// <summary>An editor with a drop-down: ShowPopup and ClosePopup raise the pop-up events; closing accepts the value given by CloseUp.</summary>
    public class PopupBaseEdit : ButtonEdit, DevExpress.Utils.Win.IPopupControl
    {
        /// <summary>The pop-up window; the stand-in opens none.</summary>
        public Form PopupWindow { get { return null; } }
        bool popupOpen;
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupBase(); }
        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }
        public override bool IsPopupOpen { get { return popupOpen; } }
        public event CloseUpEventHandler CloseUp { add { Properties.CloseUp += value; } remove { Properties.CloseUp -= value; } }
        public event ClosedEventHandler Closed { add { Properties.Closed += value; } remove { Properties.Closed -= value; } }
        public event CancelEventHandler QueryPopUp { add { Properties.QueryPopUp += value; } remove { Properties.QueryPopUp -= value; } }
        public event EventHandler Popup { add { Properties.Popup += value; } remove { Properties.Popup -= value; } }
        /// <summary>Raised when the pop-up is about to open, before Popup.</summary>
        public event EventHandler BeforePopup;
        public virtual void ShowPopup()
        {
            if (popupOpen || !Properties.RaiseQueryPopUp(this)) return;
            BeforePopup?.Invoke(this, EventArgs.Empty);
            popupOpen = true;
            Properties.RaisePopup(this);
        }
        public virtual void ClosePopup() { ClosePopup(PopupCloseMode.Normal, true); }
        internal void ClosePopup(PopupCloseMode mode, bool accept)
        {
            if (!popupOpen) return;
            popupOpen = false;
            var e = new CloseUpEventArgs(GetPopupResultValue(), accept, mode);
            Properties.RaiseCloseUp(this, e);
            if (e.AcceptValue) EditValue = e.Value;
            Properties.RaiseClosed(this, new ClosedEventArgs(mode));
        }
        internal virtual object GetPopupResultValue() { return EditValue; }
    }

    /// <summary>A text editor with a list of items; EditValue is the chosen item.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        int lastIndex = -1;
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }
        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }
        public object SelectedItem { get { return SelectedIndex < 0 ? null : EditValue; } set { EditValue = value; } }
        public event EventHandler SelectedIndexChanged { add { Properties.SelectedIndexChanged += value; } remove { Properties.SelectedIndexChanged -= value; } }
        public event EventHandler SelectedValueChanged { add { Properties.SelectedValueChanged += value; } remove { Properties.SelectedValueChanged -= value; } }
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            var index = SelectedIndex;
            if (index != lastIndex) { lastIndex = index; Properties.RaiseSelectedIndexChanged(this); }
        }
        /// <summary>Typed text that names an item chooses that item.</summary>
        internal override object ParseBoxText(string text)
        {
            foreach (var item in Properties.Items.Cast<object>()) if (item != null && item.ToString() == text) return item;
            return base.ParseBoxText(text);
        }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemImageComboBox(); }
        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }
    }

    public class FontEdit : ComboBoxEdit
    {
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemFontEdit(); }
        public new RepositoryItemFontEdit Properties { get { return (RepositoryItemFontEdit)base.Properties; } }
    }

    public class ColorEdit : PopupBaseEdit
    {
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemColorEdit(); }
        public new RepositoryItemColorEdit Properties { get { return (RepositoryItemColorEdit)base.Properties; } }
        public Color Color
        {
            get { return EditValue is Color color ? color : EditValue is int argb ? Color.FromArgb(argb) : Color.Empty; }
            set { EditValue = Properties.StoreColorAsInteger ? (object)value.ToArgb() : value; }
        }
    }

    /// <summary>A look-up: EditValue is the value member of a row of Properties.DataSource; the text is that row's display member.</summary>
    public class LookUpEditBase : PopupBaseEdit
    {
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }
        public event ProcessNewValueEventHandler ProcessNewValue { add { Properties.ProcessNewValue += value; } remove { Properties.ProcessNewValue -= value; } }
        internal override object ParseBoxText(string text)
        {
            var key = Properties.GetKeyValueByDisplayText(text);
            if (key != null || string.IsNullOrEmpty(text)) return key;
            return Properties.RaiseProcessNewValue(this, new ProcessNewValueEventArgs(text)) ? Properties.GetKeyValueByDisplayText(text) : EditValue;
        }
    }

    public class LookUpEdit : LookUpEditBase
    {
        public LookUpEdit() { Properties.ListChanged += (s, e) => ListChanged?.Invoke(this, e); }
        /// <summary>Raised when the list of Properties.DataSource changes.</summary>
        public event ListChangedEventHandler ListChanged;
        /// <summary>Index of the chosen row in the list; setting it chooses that row's value.</summary>
        public int ItemIndex
        {
            get
            {
                var list = Properties.List;
                if (list == null || EditValue == null) return -1;
                for (var i = 0; i < list.Count; i++) if (RepositoryItemLookUpEdit.KeyEquals(Properties.ValueOf(list[i]), EditValue)) return i;
                return -1;
            }
            set
            {
                var list = Properties.List;
                EditValue = list != null && value >= 0 && value < list.Count ? Properties.ValueOf(list[value]) : null;
            }
        }
        public object GetSelectedDataRow() { return Properties.GetDataSourceRowByKeyValue(EditValue); }
        public object GetColumnValue(string fieldName) { var row = GetSelectedDataRow(); return row == null ? null : DevExpress.Data.BoundData.GetValue(row, fieldName); }
        public string GetDisplayText() { return Text; }
    }

    public class GridLookUpEdit : LookUpEdit { }

    /// <summary>A date editor: EditValue is a DateTime (or null).</summary>
    public class DateEdit : PopupBaseEdit
    {
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemDateEdit(); }
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }
        public DateTime DateTime
        {
            get { return EditValue is DateTime date ? date : DateTime.MinValue; }
            set { EditValue = value; }
        }
    }

    public class TimeEdit : ButtonEdit
    {
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTimeEdit(); }
        public new RepositoryItemTimeEdit Properties { get { return (RepositoryItemTimeEdit)base.Properties; } }
        public DateTime Time { get { return EditValue is DateTime time ? time : DateTime.MinValue; } set { EditValue = value; } }
    }

    /// <summary>A number editor: EditValue and Value are a decimal kept within MinValue and MaxValue.</summary>
    public class SpinEdit : ButtonEdit
    {
        public event EventHandler ValueChanged;
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); ValueChanged?.Invoke(this, EventArgs.Empty); }
        public SpinEdit() { SetEditValue(0m, true); }
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }
        public decimal Value
        {
            get { return EditValue == null || EditValue == DBNull.Value ? 0m : Convert.ToDecimal(EditValue, CultureInfo.CurrentCulture); }
            set { EditValue = Properties.Limit(value); }
        }
        public event SpinEventHandler Spin { add { Properties.Spin += value; } remove { Properties.Spin -= value; } }
        public void SpinUp() { if (!Properties.RaiseSpin(this, new SpinEventArgs(true))) Value += Properties.Increment; }
        public void SpinDown() { if (!Properties.RaiseSpin(this, new SpinEventArgs(false))) Value -= Properties.Increment; }
    }

    public class CalcEdit : PopupBaseEdit
    {
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCalcEdit(); }
        public new RepositoryItemCalcEdit Properties { get { return (RepositoryItemCalcEdit)base.Properties; } }
        public decimal Value { get { return EditValue == null ? 0m : Convert.ToDecimal(EditValue, CultureInfo.CurrentCulture); } set { EditValue = value; } }
    }

    /// <summary>A multi-line text editor.</summary>
    public class MemoEdit : TextEdit
    {
        internal override TextBox CreateBox() { return new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical }; }
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
        public string[] Lines { get { return Box.Lines; } set { Text = string.Join(Environment.NewLine, value ?? new string[0]); } }
        protected override Size DefaultSize { get { return new Size(100, 96); } }
    }

    public class MemoExEdit : PopupBaseEdit
    {
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoExEdit(); }
        public new RepositoryItemMemoExEdit Properties { get { return (RepositoryItemMemoExEdit)base.Properties; } }
    }

    public class HyperLinkEdit : ButtonEdit
    {
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemHyperLinkEdit(); }
        public new RepositoryItemHyperLinkEdit Properties { get { return (RepositoryItemHyperLinkEdit)base.Properties; } }
        public event OpenLinkEventHandler OpenLink { add { Properties.OpenLink += value; } remove { Properties.OpenLink -= value; } }
        /// <summary>Raises OpenLink; when no handler marks it handled, the link is started as a process.</summary>
        public void ShowBrowser()
        {
            var e = new OpenLinkEventArgs(EditValue);
            if (!Properties.RaiseOpenLink(this, e) && e.EditValue != null) System.Diagnostics.Process.Start(Convert.ToString(e.EditValue));
        }
    }

    /// <summary>A drop-down editor whose pop-up is a PopupContainerControl; closing asks QueryResultValue for the value.</summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupContainerEdit(); }
        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }
        public event QueryResultValueEventHandler QueryResultValue { add { Properties.QueryResultValue += value; } remove { Properties.QueryResultValue -= value; } }
        public event QueryDisplayTextEventHandler QueryDisplayText { add { Properties.QueryDisplayText += value; } remove { Properties.QueryDisplayText -= value; } }
        public override void ShowPopup()
        {
            if (Properties.PopupControl != null) Properties.PopupControl.OwnerEdit = this;
            base.ShowPopup();
        }
        internal override object GetPopupResultValue() { return Properties.RaiseQueryResultValue(this, EditValue); }
    }

    /// <summary>The panel shown as the pop-up of a PopupContainerEdit.</summary>
    public class PopupContainerControl : PanelControl
    {
        public PopupContainerControl() { Visible = false; }
        public PopupContainerEdit OwnerEdit { get; internal set; }
    }

    /// <summary>A check box editor: an inner CheckBox shows it; EditValue is Properties.ValueChecked or ValueUnchecked, and a click raises EditValueChanging, which may cancel it.</summary>
    public class CheckEdit : BaseEdit
    {
        readonly CheckBox box = new CheckBox { Dock = DockStyle.Fill, AutoCheck = false };
        bool showing;

        public CheckEdit()
        {
            box.Click += (s, e) => { if (!Properties.ReadOnly && Enabled) Toggle(); OnClick(e); };
            box.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(box);
            SetEditValue(Properties.ValueUnchecked, true);
        }
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }
        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }
        protected override Size DefaultSize { get { return new Size(75, 19); } }
        public CheckState CheckState
        {
            get { return Properties.StateOf(EditValue); }
            set { EditValue = Properties.ValueOf(value); }
        }
        public bool Checked { get { return CheckState == CheckState.Checked; } set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; } }
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        public override string Text { get { return Properties.Caption ?? string.Empty; } set { Properties.Caption = value; } }
        public bool AutoSizeInLayoutControl { get; set; }

        /// <summary>Turns the check on or off, as a click does.</summary>
        public void Toggle()
        {
            var next = CheckState == CheckState.Checked ? CheckState.Unchecked : Properties.AllowGrayed && CheckState == CheckState.Unchecked ? CheckState.Indeterminate : CheckState.Checked;
            CheckState = next;
        }

        protected override void OnEditValueChanged()
        {
            RefreshDisplayText();
            base.OnEditValueChanged();
            Properties.RaiseCheckedChanged(this);
            CheckStateChanged?.Invoke(this, EventArgs.Empty);
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        public override void RefreshDisplayText()
        {
            if (showing) return;
            showing = true;
            try { box.CheckState = CheckState; box.Text = Properties.Caption ?? string.Empty; box.Enabled = !Properties.ReadOnly; }
            finally { showing = false; }
        }
    }

    /// <summary>An on/off switch: IsOn follows the check state and Toggled is raised when it changes.</summary>
    public class ToggleSwitch : CheckEdit
    {
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemToggleSwitch(); }
        public new RepositoryItemToggleSwitch Properties { get { return (RepositoryItemToggleSwitch)base.Properties; } }
        public bool IsOn { get { return Checked; } set { Checked = value; } }
        public event EventHandler Toggled;
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); Toggled?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>A group of radio buttons, one for each item of Properties.Items; EditValue is the value of the chosen item.</summary>
    public class RadioGroup : BaseEdit
    {
        int lastIndex = -1;
        int selectedIndex = -1;
        bool building;

        public RadioGroup()
        {
            Properties.Items.CollectionChanged += (s, e) => BuildButtons();
            // The designer ends the init of the properties (not of the editor) after it has set the size.
            Properties.PropertiesChanged += (s, e) => BuildButtons();
        }
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemRadioGroup(); }
        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }
        protected override Size DefaultSize { get { return new Size(100, 96); } }
        /// <summary>The item picked last, as long as the value is still its value: items that share a value (the designer's null) stay apart.</summary>
        public int SelectedIndex
        {
            get { return selectedIndex >= 0 && selectedIndex < Properties.Items.Count && ValueEquals(Properties.Items[selectedIndex].Value, EditValue) ? selectedIndex : Properties.Items.GetItemIndexByValue(EditValue); }
            set
            {
                selectedIndex = value >= 0 && value < Properties.Items.Count ? value : -1;
                EditValue = selectedIndex >= 0 ? Properties.Items[selectedIndex].Value : null;
                RefreshDisplayText();
                RaiseSelectedIndexChangedIfMoved();
            }
        }
        public event EventHandler SelectedIndexChanged { add { Properties.SelectedIndexChanged += value; } remove { Properties.SelectedIndexChanged -= value; } }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            RaiseSelectedIndexChangedIfMoved();
        }

        void RaiseSelectedIndexChangedIfMoved()
        {
            var index = SelectedIndex;
            if (index != lastIndex) { lastIndex = index; Properties.RaiseSelectedIndexChanged(this); }
        }

        public override void RefreshDisplayText()
        {
            building = true;
            try
            {
                var index = SelectedIndex;
                for (var i = 0; i < Controls.Count; i++)
                    if (Controls[i] is RadioButton button) { button.Checked = (int)button.Tag == index; button.Enabled = !Properties.ReadOnly && Properties.Items[(int)button.Tag].Enabled; }
            }
            finally { building = false; }
        }

        /// <summary>
        /// The buttons are laid out once, from the current Width and Height. Resizing the group
        /// later does not move them, unlike the DevExpress RadioGroup, which spreads its items over
        /// its size. For example, 6 items in a group 200 by 96: 96 / 22 gives 4 rows that fit,
        /// which gives 2 columns. The buttons are 96 wide, at x 4 and 104 and at y 2, 24 and 46.
        /// </summary>
        void BuildButtons()
        {
            SuspendLayout();
            Controls.Clear();
            // Columns 0 lays the items out in as many columns as it takes to fit them in the rows the height holds.
            var rowsThatFit = Math.Max(Height / 22, 1);
            var columns = Properties.Columns > 0 ? Properties.Columns : Math.Max((Properties.Items.Count + rowsThatFit - 1) / rowsThatFit, 1);
            var rows = (Properties.Items.Count + columns - 1) / Math.Max(columns, 1);
            for (var i = 0; i < Properties.Items.Count; i++)
            {
                var index = i;
                var button = new RadioButton { Text = Properties.Items[i].Description, Tag = i, Size = new Size(Math.Max(Width / columns - 4, 1), 22), Location = new Point(4 + (i % columns) * Math.Max(Width / columns, 1), 2 + (i / columns) * 22) };
                button.CheckedChanged += (s, e) => { if (!building && ((RadioButton)s).Checked) SelectedIndex = index; };
                Controls.Add(button);
            }
            ResumeLayout();
            RefreshDisplayText();
        }

        public override void EndInit() { base.EndInit(); BuildButtons(); }
    }

    /// <summary>Shows an image; EditValue is the Image or its bytes.</summary>
    public class PictureEdit : BaseEdit
    {
        readonly PictureBox picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        public PictureEdit() { Controls.Add(picture); }
        internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPictureEdit(); }
        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }
        public Image Image
        {
            get { return picture.Image; }
            set { EditValue = value; }
        }
        public override void RefreshDisplayText()
        {
            if (EditValue is Image image) picture.Image = image;
            else if (EditValue is byte[] bytes && bytes.Length > 0) picture.Image = Image.FromStream(new MemoryStream(bytes));
            else picture.Image = null;
        }
        public override string Text { get { return string.Empty; } set { } }
    }

    /// <summary>A progress bar whose Position is kept within Properties.Minimum and Maximum.</summary>
    public class ProgressBarControl : ProgressBar, ISupportInitialize
    {
        public ProgressBarControl() { Properties = new RepositoryItemProgressBar(); }
        public RepositoryItemProgressBar Properties { get; private set; }
        public int Position
        {
            get { return Value; }
            set { Minimum = Properties.Minimum; Maximum = Math.Max(Properties.Maximum, Properties.Minimum); Value = Math.Max(Minimum, Math.Min(Maximum, value)); PositionChanged?.Invoke(this, EventArgs.Empty); }
        }
        public object EditValue { get { return Position; } set { Position = Convert.ToInt32(value ?? 0, CultureInfo.CurrentCulture); } }
        public event EventHandler PositionChanged;
        public new void Increment(int value) { Position += value; }
        public void Reset() { Position = Properties.Minimum; }
        public void BeginInit() { }
        public void EndInit() { Minimum = Properties.Minimum; Maximum = Math.Max(Properties.Maximum, Properties.Minimum); }
    }

    public class MarqueeProgressBarControl : ProgressBarControl
    {
        public MarqueeProgressBarControl() { Style = ProgressBarStyle.Marquee; }
    }

    /// <summary>A label; its appearance and line settings are kept as plain values.</summary>
    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; Appearance = new AppearanceObject(); BindingSources.Follow(this); }
        public AppearanceObject Appearance { get; private set; }
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            // Vertical turns AutoSize off, so the label keeps its size. It does not grow in height
            // to fit wrapped text, as DevExpress's Vertical mode does.
            set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None && value != LabelAutoSizeMode.Vertical; }
        }
        LabelAutoSizeMode autoSizeMode;
        public bool LineVisible { get; set; }
        public LabelLineOrientation LineOrientation { get; set; }
        public LineLocation LineLocation { get; set; }
        public DashStyle LineStyle { get; set; }
        public new BorderStyles BorderStyle { get; set; }
        public bool AllowHtmlString { get; set; }
        public bool ShowLineShadow { get; set; }
        public ImageAlignToText ImageAlignToText { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public ToolTipController ToolTipController { get; set; }
        public string ToolTip { get; set; }
    }

    public enum DashStyle { Solid, Dash, Dot, DashDot, DashDotDot, Custom }
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

    /// <summary>A push button; its appearance and image settings are kept as plain values.</summary>
    public class SimpleButton : Button
    {
        public SimpleButton() { Appearance = new AppearanceObject(); AppearanceHovered = new AppearanceObject(); AppearancePressed = new AppearanceObject(); AppearanceDisabled = new AppearanceObject(); LookAndFeel = new UserLookAndFeel(null); }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceHovered { get; private set; }
        public AppearanceObject AppearancePressed { get; private set; }
        public AppearanceObject AppearanceDisabled { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public new ImageLocation ImageLocation { get; set; }
        /// <summary>Kept; the stand-in has no layout control to size the button in.</summary>
        public bool AutoWidthInLayoutControl { get; set; }
        public DefaultBoolean ShowFocusRectangle { get; set; }
        public BorderStyles ButtonStyle { get; set; }
        /// <summary>
        /// This is only stored: the button still takes focus when it is false, while in DevExpress
        /// false keeps focus from moving to it.
        /// </summary>
        public bool AllowFocus { get; set; } = true;
        public bool AllowHtmlDraw { get; set; }
        public new object ImageList { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
    }

    /// <summary>A button that stays pressed: a click toggles Checked and raises CheckedChanged.</summary>
    public class CheckButton : SimpleButton
    {
        bool isChecked;
        public bool Checked
        {
            get { return isChecked; }
            set { if (isChecked == value) return; isChecked = value; CheckedChanged?.Invoke(this, EventArgs.Empty); }
        }
        /// <summary>
        /// This is only stored, and AllowAllUnchecked is too. Checking a button here never unchecks
        /// the others that share its group index, as DevExpress check buttons in one group do.
        /// </summary>
        public int GroupIndex { get; set; } = -1;
        public bool AllowAllUnchecked { get; set; }
        public event EventHandler CheckedChanged;
        protected override void OnClick(EventArgs e) { Checked = !Checked; base.OnClick(e); }
    }

    /// <summary>A panel; its border and appearance are kept as plain values.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { Appearance = new AppearanceObject(); LookAndFeel = new UserLookAndFeel(null); }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public new BorderStyles BorderStyle { get; set; }
        public bool UseDisabledStatePainter { get; set; } = true;
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A panel with a caption drawn along its top.</summary>
    public class GroupControl : PanelControl
    {
        public bool AllowTouchScroll { get; set; }
        public GroupControl() { ShowCaption = true; AppearanceCaption = new AppearanceObject(); Padding = new Padding(2, 21, 2, 2); }
        public bool ShowCaption { get { return showCaption; } set { showCaption = value; Padding = value ? new Padding(2, 21, 2, 2) : new Padding(2); Invalidate(); } }
        bool showCaption;
        public AppearanceObject AppearanceCaption { get; private set; }
        public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ShowCaption && !string.IsNullOrEmpty(Text)) TextRenderer.DrawText(e.Graphics, Text, Font, new Point(4, 3), ForeColor);
        }
    }

    /// <summary>A panel that scrolls its children.</summary>
    public class XtraScrollableControl : ScrollableControl, ISupportInitialize
    {
        public XtraScrollableControl() { AutoScroll = true; Appearance = new AppearanceObject(); LookAndFeel = new UserLookAndFeel(null); }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }
    public enum SplitCollapsePanel { None, Panel1, Panel2 }

    /// <summary>A panel of a split container.</summary>
    public class SplitGroupPanel : PanelControl
    {
        public int MinSize { get; set; }
        public bool ShowCaption { get; set; }
    }

    /// <summary>
    /// Two panels side by side (Horizontal) or one above the other, with a splitter between them; the first panel can be
    /// collapsed, which raises SplitGroupPanelCollapsing and SplitGroupPanelCollapsed.
    /// </summary>
    public class SplitContainerControl : PanelControl
    {
        readonly Splitter splitter = new Splitter();
        bool horizontal = true;
        bool collapsed;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel();
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
            splitter.SplitterMoving += (s, e) => OnSplitterMoving(e);
            Controls.Add(Panel2);
            Controls.Add(splitter);
            Controls.Add(Panel1);
            Layout();
        }
        protected override Size DefaultSize { get { return new Size(400, 200); } }
        public SplitGroupPanel Panel1 { get; private set; }
        public SplitGroupPanel Panel2 { get; private set; }
        /// <summary>True puts the panels side by side.</summary>
        public bool Horizontal { get { return horizontal; } set { horizontal = value; Layout(); } }
        public int SplitterPosition
        {
            get { return horizontal ? Panel1.Width : Panel1.Height; }
            set { if (horizontal) Panel1.Width = value; else Panel1.Height = value; }
        }
        /// <summary>
        /// This is only stored. Panel1 is the docked panel and keeps its size when the container
        /// resizes, whatever this holds. DevExpress keeps the size of the panel named here.
        /// </summary>
        public SplitFixedPanel FixedPanel { get; set; }
        public SplitCollapsePanel CollapsePanel { get; set; }
        public SplitPanelVisibility PanelVisibility
        {
            get { return !Panel1.Visible ? SplitPanelVisibility.Panel2 : !Panel2.Visible ? SplitPanelVisibility.Panel1 : SplitPanelVisibility.Both; }
            set { Panel1.Visible = value != SplitPanelVisibility.Panel2; Panel2.Visible = value != SplitPanelVisibility.Panel1; splitter.Visible = value == SplitPanelVisibility.Both; }
        }
        /// <summary>Collapses or restores the CollapsePanel.</summary>
        public bool Collapsed
        {
            get { return collapsed; }
            set
            {
                if (collapsed == value) return;
                var panel = CollapsePanel == SplitCollapsePanel.Panel2 ? Panel2 : CollapsePanel == SplitCollapsePanel.Panel1 ? Panel1 : null;
                var e = new SplitGroupPanelCollapsingEventArgs(panel, value);
                SplitGroupPanelCollapsing?.Invoke(this, e);
                if (e.Cancel) return;
                collapsed = value;
                if (panel != null) { panel.Visible = !value; splitter.Visible = !value; }
                SplitGroupPanelCollapsed?.Invoke(this, new SplitGroupPanelCollapsedEventArgs(panel, value));
            }
        }
        public bool ShowCaption { get; set; }
        public event SplitMovingEventHandler SplitterMoving;
        public event EventHandler SplitterPositionChanged;
        public event SplitGroupPanelCollapsingEventHandler SplitGroupPanelCollapsing;
        public event SplitGroupPanelCollapsedEventHandler SplitGroupPanelCollapsed;

        void OnSplitterMoving(SplitterEventArgs e)
        {
            var moving = new SplitMovingEventArgs(new Point(e.SplitX, e.SplitY));
            SplitterMoving?.Invoke(this, moving);
            if (!moving.Cancel) SplitterPositionChanged?.Invoke(this, EventArgs.Empty);
        }

        new void Layout()
        {
            Panel1.Dock = horizontal ? DockStyle.Left : DockStyle.Top;
            splitter.Dock = horizontal ? DockStyle.Left : DockStyle.Top;
        }
    }

    public class SplitMovingEventArgs : CancelEventArgs
    {
        public SplitMovingEventArgs(Point currentPoint) { CurrentPoint = currentPoint; }
        public Point CurrentPoint { get; private set; }
    }
    public delegate void SplitMovingEventHandler(object sender, SplitMovingEventArgs e);

    public class SplitGroupPanelCollapsedEventArgs : EventArgs
    {
        public SplitGroupPanelCollapsedEventArgs(SplitGroupPanel panel, bool collapsed) { Panel = panel; Collapsed = collapsed; }
        public SplitGroupPanel Panel { get; private set; }
        public bool Collapsed { get; private set; }
    }
    public delegate void SplitGroupPanelCollapsedEventHandler(object sender, SplitGroupPanelCollapsedEventArgs e);

    public class SplitGroupPanelCollapsingEventArgs : CancelEventArgs
    {
        public SplitGroupPanelCollapsingEventArgs(SplitGroupPanel panel, bool collapsed) { Panel = panel; Collapsed = collapsed; }
        public SplitGroupPanel Panel { get; private set; }
        public bool Collapsed { get; private set; }
    }
    public delegate void SplitGroupPanelCollapsingEventHandler(object sender, SplitGroupPanelCollapsingEventArgs e);

    public class SplitterControl : Splitter
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
    }

    /// <summary>A form; its look-and-feel settings change nothing.</summary>
    public class XtraForm : Form
    {
        public XtraForm() { Appearance = new AppearanceObject(); LookAndFeel = new UserLookAndFeel(null); }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public FormBorderEffect FormBorderEffect { get; set; }
    }

    /// <summary>A user control; its look-and-feel settings change nothing.</summary>
    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { Appearance = new AppearanceObject(); LookAndFeel = new UserLookAndFeel(null); BindingSources.Follow(this); }
        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    /// <summary>Message boxes, shown as Windows Forms message boxes.</summary>
    public static class XtraMessageBox
    {
        public static bool SmartTextWrap { get; set; }
        /// <summary>
        /// This is only stored: the text is shown as given, so HTML tags appear literally, while
        /// DevExpress formats them when this is on.
        /// </summary>
        public static bool AllowHtmlText { get; set; }
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(text, caption, buttons, icon, defaultButton); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton); }
        /// <summary>Shows the box with the buttons and icon the arguments name, as the nearest Windows Forms message box.</summary>
        public static DialogResult Show(XtraMessageBoxArgs args)
        {
            var buttons = args.Buttons ?? new[] { DialogResult.OK };
            var has = new Func<DialogResult, bool>(r => Array.IndexOf(buttons, r) >= 0);
            // Only the nearest standard button set is shown. Yes, No and Cancel give YesNoCancel,
            // but OK, Cancel and Retry give RetryCancel, which drops OK. DevExpress shows exactly
            // the buttons listed, in their order.
            var kind = has(DialogResult.Abort) ? MessageBoxButtons.AbortRetryIgnore
                : has(DialogResult.Yes) && has(DialogResult.Cancel) ? MessageBoxButtons.YesNoCancel
                : has(DialogResult.Yes) ? MessageBoxButtons.YesNo
                : has(DialogResult.Retry) ? MessageBoxButtons.RetryCancel
                : has(DialogResult.Cancel) ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK;
            // Any icon other than these system icons, such as one of the program's own, shows no
            // icon here, while DevExpress shows the icon it is given.
            var icon = args.Icon == SystemIcons.Question ? MessageBoxIcon.Question : args.Icon == SystemIcons.Error ? MessageBoxIcon.Error
                : args.Icon == SystemIcons.Warning || args.Icon == SystemIcons.Exclamation ? MessageBoxIcon.Warning
                : args.Icon == SystemIcons.Information || args.Icon == SystemIcons.Asterisk ? MessageBoxIcon.Information : MessageBoxIcon.None;
            var defaultButton = args.DefaultButtonIndex == 1 ? MessageBoxDefaultButton.Button2 : args.DefaultButtonIndex == 2 ? MessageBoxDefaultButton.Button3 : MessageBoxDefaultButton.Button1;
            return args.Owner == null ? MessageBox.Show(args.Text, args.Caption, kind, icon, defaultButton) : MessageBox.Show(args.Owner, args.Text, args.Caption, kind, icon, defaultButton);
        }
        public static Icon MessageBoxIconToIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                default: return null;
            }
        }
    }

    /// <summary>An item of a checked list that shows a text of its own for its value.</summary>
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        public override string ToString() { return Description ?? Convert.ToString(Value); }
    }

    /// <summary>The items of a checked list; an item added with a description is found again by its value.</summary>
    public class CheckedListBoxItemCollection
    {
        readonly CheckedListBoxControl owner;
        internal CheckedListBoxItemCollection(CheckedListBoxControl owner) { this.owner = owner; }
        public int Count { get { return owner.ListItems.Count; } }
        public object this[int index] { get { var item = owner.ListItems[index]; return item is CheckedListBoxItem listItem ? listItem.Value : item; } }
        public int Add(object value) { return owner.ListItems.Add(value); }
        public int Add(object value, string description) { return owner.ListItems.Add(new CheckedListBoxItem(value, description)); }
        public void Clear() { owner.ListItems.Clear(); }
        public int IndexOf(object value) { for (var i = 0; i < Count; i++) if (Equals(this[i], value)) return i; return -1; }
    }

    /// <summary>A checked list over DataSource: ItemChecking may refuse a change; ItemCheck follows it.</summary>
    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        bool settingByCode;
        public CheckedListBoxControl() { CheckOnClick = true; Items = new CheckedListBoxItemCollection(this); }
        /// <summary>The items: values, or values with the text shown for them.</summary>
        public new CheckedListBoxItemCollection Items { get; private set; }
        internal ObjectCollection ListItems { get { return base.Items; } }
        public bool IncrementalSearch { get; set; }
        public int ItemCount { get { return Items.Count; } }
        public object GetItem(int index) { return index >= 0 && index < Items.Count ? Items[index] : null; }
        public string GetItemText(int index) { return GetItemText(GetItem(index)); }
        public new event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;
        public event ItemCheckingEventHandler ItemChecking;
        public new void SetItemChecked(int index, bool value) { SetItemCheckState(index, value ? CheckState.Checked : CheckState.Unchecked); }
        public new void SetItemCheckState(int index, CheckState state)
        {
            if (GetItemCheckState(index) == state) return;
            var checking = new ItemCheckingEventArgs(index, state, GetItemCheckState(index));
            ItemChecking?.Invoke(this, checking);
            if (checking.Cancel) return;
            settingByCode = true;
            try { base.SetItemCheckState(index, checking.NewValue); }
            finally { settingByCode = false; }
            ItemCheck?.Invoke(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(index, checking.NewValue));
        }
        /// <summary>Reads DataSource again, so a list that raises no change events shows its items as they are now.</summary>
        public override void Refresh() { DataManager?.Refresh(); base.Refresh(); }
        public void CheckAll() { for (var i = 0; i < Items.Count; i++) SetItemChecked(i, true); }
        public void UnCheckAll() { for (var i = 0; i < Items.Count; i++) SetItemChecked(i, false); }
        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            if (settingByCode) return;
            var checking = new ItemCheckingEventArgs(ice.Index, ice.NewValue, ice.CurrentValue);
            ItemChecking?.Invoke(this, checking);
            if (checking.Cancel) { ice.NewValue = ice.CurrentValue; return; }
            ice.NewValue = checking.NewValue;
            var index = ice.Index;
            var state = ice.NewValue;
            // ItemCheck is posted so that it runs after Windows Forms has stored the new state, as
            // DevExpress raises it once the state has changed. Until the control has a handle, it
            // is not raised at all.
            if (IsHandleCreated) BeginInvoke((MethodInvoker)(() => ItemCheck?.Invoke(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(index, state))));
        }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>The drop-down window of a look-up.</summary>
    public class PopupLookUpEditForm : System.Windows.Forms.Form { }
}

namespace DevExpress.XtraEditors.Container
{
    /// <summary>A control that hosts in-place editors (grids and tree lists).</summary>
    public class EditorContainer : System.Windows.Forms.Control
    {
        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }
    }
}
