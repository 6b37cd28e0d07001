namespace Sytebex.UI.Reporting.UI.View
{
    /// <summary>
    /// An entry of a combo box: the caption it shows, and the id or the value it stands for.
    /// </summary>
    public class MxComboBoxItem
    {
        public string Caption { get; set; }

        public long Id { get; set; }

        public object Tag { get; set; }

        public override string ToString()
        {
            return Caption;
        }
    }
}
