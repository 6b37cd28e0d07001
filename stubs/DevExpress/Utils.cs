// Stand-in for DevExpress.Utils: appearance, formatting, tool tips, images and shortcuts as plain settable values.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum HKeyPrefix { Default, None, Show, Hide }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }
    public enum Locations { Default, Top, Bottom, Left, Right }
    public enum ToolTipLocation { Default, Fixed, BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom }
    public enum ToolTipType { Default, Standard, SuperTip, Flyout }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }

    /// <summary>Text layout settings of an appearance.</summary>
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
        public HKeyPrefix HotkeyPrefix { get; set; }
    }

    /// <summary>Which members of an appearance are in use.</summary>
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    /// <summary>Colours, font and text options of a part of a control, kept as plain values.</summary>
    public class AppearanceObject
    {
        Font font;
        public AppearanceObject() { TextOptions = new TextOptions(); Options = new AppearanceOptions(); }
        public string Name { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get { return font ?? Control.DefaultFont; } set { font = value; } }
        public FontStyle FontStyleDelta { get; set; }
        public float FontSizeDelta { get; set; }
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }
        public TextOptions TextOptions { get; private set; }
        public AppearanceOptions Options { get; private set; }
        public virtual void Assign(AppearanceObject source)
        {
            if (source == null) return;
            BackColor = source.BackColor; BackColor2 = source.BackColor2; ForeColor = source.ForeColor; BorderColor = source.BorderColor;
            font = source.font; FontStyleDelta = source.FontStyleDelta; FontSizeDelta = source.FontSizeDelta; GradientMode = source.GradientMode; Image = source.Image;
            // Trimming and HotkeyPrefix are not copied in this stub, nor is Options.UseBorderColor
            // on the next line, unlike DevExpress, whose Assign copies every setting of the source
            // appearance.
            TextOptions.HAlignment = source.TextOptions.HAlignment; TextOptions.VAlignment = source.TextOptions.VAlignment; TextOptions.WordWrap = source.TextOptions.WordWrap;
            Options.UseBackColor = source.Options.UseBackColor; Options.UseForeColor = source.Options.UseForeColor; Options.UseFont = source.Options.UseFont; Options.UseTextOptions = source.Options.UseTextOptions;
        }
        /// <summary>
        /// This stub fills with the single BackColor, or the window colour when it is empty, and
        /// ignores BackColor2 and GradientMode, unlike DevExpress, which fills with a gradient when
        /// a second colour is set.
        /// </summary>
        public void FillRectangle(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds) { cache?.FillRectangle(BackColor.IsEmpty ? SystemColors.Window : BackColor, bounds); }
        public virtual void Reset()
        {
            BackColor = BackColor2 = ForeColor = BorderColor = Color.Empty;
            font = null; Image = null;
            TextOptions = new TextOptions(); Options = new AppearanceOptions();
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    /// <summary>How a value is shown as text: a format type and a .NET format string.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public IFormatProvider Format { get; set; }
        public string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return string.Empty;
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return Convert.ToString(value);
            if (FormatString.Contains("{0")) return string.Format(Format, FormatString, value);
            return value is IFormattable formattable ? formattable.ToString(FormatString, Format) : Convert.ToString(value);
        }
    }

    /// <summary>A keyboard shortcut held as its keys.</summary>
    public class KeyShortcut
    {
        public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);
        public KeyShortcut() : this(Keys.None) { }
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
        public bool IsExist { get { return Key != Keys.None; } }
        /// <summary>
        /// This stub gives the Keys enum's own text, such as "S, Control" for Ctrl+S, unlike
        /// DevExpress, which shows the shortcut in menu form such as "Ctrl+S".
        /// </summary>
        public override string ToString() { return Key == Keys.None ? string.Empty : Key.ToString(); }
    }

    /// <summary>A rich tool tip: its items' texts.</summary>
    public class SuperToolTip
    {
        public SuperToolTip() { Items = new ToolTipItemCollection(); }
        public ToolTipItemCollection Items { get; private set; }
        /// <summary>
        /// This stub keeps only the title and contents texts as plain items and drops the footer,
        /// unlike DevExpress, whose Setup also adds the footer items.
        /// </summary>
        public void Setup(SuperToolTipSetupArgs args)
        {
            Items.Clear();
            if (args == null) return;
            if (!string.IsNullOrEmpty(args.Title.Text)) Items.Add(args.Title.Text);
            if (!string.IsNullOrEmpty(args.Contents.Text)) Items.Add(args.Contents.Text);
        }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
        public Image Image { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem { }

    public class ToolTipItemCollection : List<ToolTipItem>
    {
        public ToolTipItem Add(string text) { var item = new ToolTipItem { Text = text }; Add(item); return item; }
    }

    public class SuperToolTipSetupArgs
    {
        public SuperToolTipSetupArgs() { Title = new ToolTipItem(); Contents = new ToolTipItem(); Footer = new ToolTipItem(); }
        public ToolTipItem Title { get; private set; }
        public ToolTipItem Contents { get; private set; }
        public ToolTipItem Footer { get; private set; }
    }

    /// <summary>Tool tips of controls; shows them through a Windows Forms ToolTip.</summary>
    public class ToolTipController : Component
    {
        readonly ToolTip toolTip = new ToolTip();
        public ToolTipController() { }
        public ToolTipController(IContainer container) : this() { container?.Add(this); }
        public int InitialDelay { get { return toolTip.InitialDelay; } set { toolTip.InitialDelay = value; } }
        public int AutoPopDelay { get { return toolTip.AutoPopDelay; } set { toolTip.AutoPopDelay = value; } }
        public int ReshowDelay { get { return toolTip.ReshowDelay; } set { toolTip.ReshowDelay = value; } }
        public bool Rounded { get; set; }
        public bool AllowHtmlText { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipIconType IconType { get; set; }
        public bool Active { get { return toolTip.Active; } set { toolTip.Active = value; } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// This stub never raises GetActiveObjectInfo, unlike DevExpress, which raises it as the
        /// mouse moves over a control the controller serves.
        /// </summary>
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        public event ToolTipControllerBeforeShowEventHandler BeforeShow;
        public void SetToolTip(Control control, string text) { toolTip.SetToolTip(control, text); }
        public string GetToolTip(Control control) { return toolTip.GetToolTip(control); }
        /// <summary>
        /// This stub shows no hint here or in the other text overloads, unlike DevExpress, which
        /// displays the tool tip.
        /// </summary>
        public void ShowHint(string text, Point location) { }
        /// <summary>
        /// This stub only raises BeforeShow and then shows nothing, whatever the handler sets in
        /// Show.
        /// </summary>
        public void ShowHint(ToolTipControllerShowEventArgs args) { BeforeShow?.Invoke(this, args); }
        public void ShowHint(string text) { }
        /// <summary>Raises BeforeShow for the tool tip of an object, as hovering over it does.</summary>
        public void ShowHint(ToolTipControlInfo info) { if (info != null) BeforeShow?.Invoke(this, new ToolTipControllerShowEventArgs { ToolTip = info.Text, Title = info.Title, SuperTip = info.SuperTip, SelectedObject = info.Object, ToolTipType = info.ToolTipType, ObjectBounds = info.ObjectBounds }); }
        public void HideHint() { }
        protected override void Dispose(bool disposing) { if (disposing) toolTip.Dispose(); base.Dispose(disposing); }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo() { }
        public ToolTipControlInfo(object @object, string text) { Object = @object; Text = text; }
        public ToolTipControlInfo(object @object, string text, string title) : this(@object, text) { Title = title; }
        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipIconType IconType { get; set; }
        public bool ImmediateToolTip { get; set; }
        public int Interval { get; set; }
        public Point? ToolTipPosition { get; set; }
        public Rectangle ObjectBounds { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object selectedObject, ToolTipControlInfo info, Point controlMousePosition)
        { SelectedControl = control; SelectedObject = selectedObject; Info = info; ControlMousePosition = controlMousePosition; }
        public Control SelectedControl { get; private set; }
        public object SelectedObject { get; private set; }
        public ToolTipControlInfo Info { get; set; }
        public Point ControlMousePosition { get; private set; }
    }
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public ToolTipControllerShowEventArgs() { }
        public string ToolTip { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public object SelectedObject { get; set; }
        public Control SelectedControl { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipIconType IconType { get; set; }
        public bool Show { get; set; } = true;
        public Rectangle ObjectBounds { get; set; }
    }
    public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);

    /// <summary>A list of images, as a Windows Forms ImageList holds them.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public ImageCollection() { Images = new ImageCollectionImages(); }
        public ImageCollection(IContainer container) : this() { container?.Add(this); }
        public ImageCollectionImages Images { get; private set; }
        public ImageCollectionStreamer ImageStream { get; set; }
        public void AddImage(Image image) { Images.Add(image); }
        public void InsertImage(Image image, string name, Type resourceType, int index) { InsertImage(image, name, resourceType, index, name); }
        public void InsertImage(Image image, string name, Type resourceType, int index, string resourceName)
        {
            Images.Insert(Math.Max(0, Math.Min(index, Images.Count)), image);
            Images.SetKeyName(Math.Max(0, Math.Min(index, Images.Count - 1)), name);
        }
        public void AddImage(Image image, string name) { Images.Add(image, name); }
    }

    public class ImageCollectionImages : List<Image>
    {
        readonly Dictionary<string, Image> byName = new Dictionary<string, Image>();
        public void Add(Image image, string name) { Add(image); if (name != null) byName[name] = image; }
        public Image this[string name] { get { Image image; return byName.TryGetValue(name, out image) ? image : null; } }
        public void SetKeyName(int index, string name) { if (index >= 0 && index < Count) byName[name] = this[index]; }
    }

    /// <summary>Serialized images of an ImageCollection; the stand-in keeps none.</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer() { }
        public ImageCollectionStreamer(ImageCollection owner) { }
    }

    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }
        public bool Handled { get; set; }
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e) { return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta); }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Drawing helpers around a Graphics.</summary>
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(System.Drawing.Graphics graphics) { Graphics = graphics; }
        public GraphicsCache(System.Windows.Forms.PaintEventArgs e) : this(e.Graphics) { }
        public System.Drawing.Graphics Graphics { get; private set; }
        public void FillRectangle(System.Drawing.Brush brush, System.Drawing.Rectangle rectangle) { Graphics?.FillRectangle(brush, rectangle); }
        public void FillRectangle(System.Drawing.Color color, System.Drawing.Rectangle rectangle) { using (var brush = new System.Drawing.SolidBrush(color)) FillRectangle(brush, rectangle); }
        public void Dispose() { }
    }
}

namespace DevExpress.Utils.Win
{
    public interface IPopupControl
    {
        System.Windows.Forms.Form PopupWindow { get; }
    }
}

namespace DevExpress.Utils.Paint
{
    /// <summary>A part of a text drawn in its own colours.</summary>
    public class CharacterRangeWithFormat
    {
        public CharacterRangeWithFormat(int start, int length, System.Drawing.Color foreColor, System.Drawing.Color backColor) { Start = start; Length = length; ForeColor = foreColor; BackColor = backColor; }
        public int Start { get; private set; }
        public int Length { get; private set; }
        public System.Drawing.Color ForeColor { get; private set; }
        public System.Drawing.Color BackColor { get; private set; }
    }

    public class MultiColorDrawStringParams
    {
        public MultiColorDrawStringParams(AppearanceObject appearance) { Appearance = new AppearanceObject(); Appearance.Assign(appearance); StringFormat = new System.Drawing.StringFormat(); }
        public AppearanceObject Appearance { get; private set; }
        public System.Drawing.Rectangle Bounds { get; set; }
        public string Text { get; set; }
        public CharacterRangeWithFormat[] Ranges { get; set; }
        public System.Drawing.StringFormat StringFormat { get; private set; }
    }

    /// <summary>Draws text whose parts have their own colours.</summary>
    public class XPaint
    {
        /// <summary>
        /// This stub draws only the text inside the ranges. It draws them one after another on a
        /// single line, each in its fore colour, and ignores the range back colours, the bounds and
        /// wrapping. DevExpress instead draws the whole text with the ranges highlighted.
        /// </summary>
        public void MultiColorDrawString(DevExpress.Utils.Drawing.GraphicsCache cache, MultiColorDrawStringParams parameters)
        {
            var graphics = cache?.Graphics;
            if (graphics == null || parameters?.Text == null) return;
            var x = (float)parameters.Bounds.X;
            foreach (var range in parameters.Ranges ?? new CharacterRangeWithFormat[0])
            {
                if (range.Start >= parameters.Text.Length) continue;
                var part = parameters.Text.Substring(range.Start, System.Math.Min(range.Length, parameters.Text.Length - range.Start));
                using (var brush = new System.Drawing.SolidBrush(range.ForeColor))
                    graphics.DrawString(part, parameters.Appearance.Font, brush, new System.Drawing.PointF(x, parameters.Bounds.Y), parameters.StringFormat);
                x += graphics.MeasureString(part, parameters.Appearance.Font).Width;
            }
        }
    }
}
