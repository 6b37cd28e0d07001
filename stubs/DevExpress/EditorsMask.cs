// Stand-in for DevExpress.XtraEditors.Mask: the input mask settings of a text editor.
namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom, TimeSpan }
    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    public class MaskProperties
    {
        public MaskProperties() { ShowPlaceHolders = true; SaveLiteral = true; IgnoreMaskBlank = true; PlaceHolder = '_'; }
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool ShowPlaceHolders { get; set; }
        public bool SaveLiteral { get; set; }
        public bool IgnoreMaskBlank { get; set; }
        public bool BeepOnError { get; set; }
        public char PlaceHolder { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
    }
}
