// Stand-in for DevExpress look-and-feel and skins: the calls are accepted, the names kept, and nothing changes; skin colours are the system colours.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    /// <summary>Look-and-feel settings of a control or of the whole program (Default).</summary>
    public class UserLookAndFeel : DevExpress.Skins.ISkinProvider
    {
        public UserLookAndFeel(object owner) { Owner = owner; UseDefaultLookAndFeel = true; Style = LookAndFeelStyle.Skin; }
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel(null) { SkinName = "DevExpress Style" };
        public object Owner { get; private set; }
        public bool UseDefaultLookAndFeel { get; set; }
        public bool UseWindowsXPTheme { get; set; }
        public LookAndFeelStyle Style { get { return style; } set { style = value; StyleChanged?.Invoke(this, EventArgs.Empty); } }
        LookAndFeelStyle style;
        public string SkinName { get; set; }
        public UserLookAndFeel ActiveLookAndFeel { get { return UseDefaultLookAndFeel && this != Default ? Default : this; } }
        public string ActiveSkinName { get { return ActiveLookAndFeel.SkinName; } }
        public event EventHandler StyleChanged;
        public void SetSkinStyle(string skinName) { SkinName = skinName; Style = LookAndFeelStyle.Skin; }
        public void SetStyle(LookAndFeelStyle style, bool useWindowsXPTheme, bool useDefaultLookAndFeel) { UseWindowsXPTheme = useWindowsXPTheme; UseDefaultLookAndFeel = useDefaultLookAndFeel; Style = style; }
        public void Assign(UserLookAndFeel source) { if (source == null) return; SkinName = source.SkinName; UseDefaultLookAndFeel = source.UseDefaultLookAndFeel; Style = source.Style; }
        string DevExpress.Skins.ISkinProvider.SkinName { get { return ActiveSkinName; } }
    }

    public static class LookAndFeelHelper
    {
        public static void ForceDefaultLookAndFeelChanged() { }
    }

    /// <summary>The program-wide look-and-feel component a form may hold.</summary>
    public class DefaultLookAndFeel : System.ComponentModel.Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(System.ComponentModel.IContainer container) { container?.Add(this); }
        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}

namespace DevExpress.LookAndFeel.Helpers
{
    /// <summary>Look-and-feel settings that know the control they belong to.</summary>
    public class ControlUserLookAndFeel : UserLookAndFeel
    {
        public ControlUserLookAndFeel(Control owner) : base(owner) { }
        public Control OwnerControl { get { return (Control)Owner; } }
    }
}

namespace DevExpress.Skins
{
    public interface ISkinProvider
    {
        string SkinName { get; }
    }

    public enum SkinProductId { Common, Editors, Grid, Bars, Ribbon, Docking, NavBar, Tab, Reports, Printing, Charts }

    /// <summary>Colours of a skin by name: the Windows system colour of that name, or Empty.</summary>
    public class SkinColors
    {
        public Color GetColor(string name)
        {
            KnownColor known;
            return Enum.TryParse((name ?? string.Empty).Trim(), true, out known) ? Color.FromKnownColor(known) : Color.Empty;
        }
        public Color this[string name] { get { return GetColor(name); } }
    }

    public class Skin
    {
        internal Skin(string name) { Name = name; Colors = new SkinColors(); }
        public string Name { get; private set; }
        public SkinColors Colors { get; private set; }
        /// <summary>The skin's elements by name; each has the window colours, as the stand-in draws no skin.</summary>
        public SkinElement this[string elementName] { get { return Elements[elementName]; } }
        public SkinElementCollection Elements { get; } = new SkinElementCollection();
    }

    public class SkinElementCollection
    {
        public SkinElement this[string elementName] { get { return new SkinElement { ElementName = elementName }; } }
    }

    public class SkinGlyph
    {
        public Image Image { get; set; }
    }

    public class SkinElement
    {
        public string ElementName { get; set; }
        public SkinGlyph Glyph { get; set; }
        public SkinColor Color { get; set; } = new SkinColor();
    }

    /// <summary>An element's colours: the window's back and text colours.</summary>
    public class SkinColor
    {
        public Color BackColor { get; set; } = SystemColors.Window;
        public Color ForeColor { get; set; } = SystemColors.WindowText;
    }

    public static class CommonSkins
    {
        public static Skin GetSkin(ISkinProvider provider) { return new Skin(provider?.SkinName); }
    }

    /// <summary>Names of the skin colours that SkinColors answers.</summary>
    public static class CommonColors
    {
        public const string ControlText = "ControlText";
        public const string DisabledText = "DisabledText";
    }

    public static class GridSkins
    {
        public static Skin GetSkin(ISkinProvider provider) { return new Skin(provider?.SkinName); }
    }

    public static class SkinManager
    {
        public static void EnableFormSkins() { }
        /// <summary>The stand-in draws no skin elements, so there is none to give.</summary>
        public static SkinElement GetSkinElement(SkinProductId productId, ISkinProvider provider, string elementName) { return null; }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register() { }
    }
}
