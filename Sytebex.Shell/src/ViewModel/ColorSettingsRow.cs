/*
 * Flattens a ColorSettings record into an editable row, turning its stored ARGB integer into a
 * System.Drawing.Color.
 */
using System.Drawing;
using Sytebex.Data;
using Sytebex.Data.Model;
using Sytebex.Data.Model.Enums;

namespace Sytebex.Shell.ViewModel
{
    public class ColorSettingsRow
    {
        public ColorSettingsRow(ColorSettings colorSettingsItem)
        {
            Id = colorSettingsItem.Id;
            ColorItemType = colorSettingsItem.ColorItemType;
            Name = colorSettingsItem.Name;
            // Later edits to the row's Color do not flow back to colorSettingsItem.
            Color = Color.FromArgb(colorSettingsItem.ColorARGB);
        }

        public long Id { get; set; }
        public ColorItemType ColorItemType { get; set; }
        public string Name { get; set; }
        public Color Color { get; set; }
    }
}
