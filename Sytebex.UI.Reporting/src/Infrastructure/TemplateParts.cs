using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace Sytebex.UI.Reporting.Infrastructure
{
    /// <summary>
    /// The plain parts the report templates are laid out from: labels and table rows bound to the
    /// columns of the report's data set ("Table.Column", or "Parent.Relation.Column" inside a
    /// detail report), rows of column captions, and the bands that hold them. Each part is placed
    /// at the given top, so parts at different tops print as separate lines.
    /// </summary>
    public static class TemplateParts
    {
        public const float PrintableWidth = 650F;
        public const float LineHeight = 23F;

        /// <summary>
        /// A label bound to one data member, optionally with a format such as "{0:n0}".
        /// </summary>
        public static XRLabel Label(string dataMember, float top, string format = null)
        {
            var label = new XRLabel
            {
                LocationFloat = new PointFloat(0F, top),
                SizeF = new System.Drawing.SizeF(PrintableWidth, LineHeight),
                Padding = new PaddingInfo(2, 2, 0, 0, 100F)
            };
            label.DataBindings.Add(new XRBinding("Text", null, dataMember, format ?? string.Empty));
            return label;
        }

        /// <summary>
        /// A label showing a fixed text.
        /// </summary>
        public static XRLabel Text(string text, float top)
        {
            return new XRLabel
            {
                Text = text,
                LocationFloat = new PointFloat(0F, top),
                SizeF = new System.Drawing.SizeF(PrintableWidth, LineHeight),
                Padding = new PaddingInfo(2, 2, 0, 0, 100F)
            };
        }

        /// <summary>
        /// A table of one row whose cells show the given captions.
        /// </summary>
        public static XRTable Captions(float top, params string[] captions)
        {
            var row = new XRTableRow();
            foreach (var caption in captions)
            {
                row.Cells.Add(new XRTableCell { Text = caption, Padding = new PaddingInfo(2, 2, 0, 0, 100F) });
            }
            return Table(top, row);
        }

        /// <summary>
        /// A table of one row whose cells are bound to the given columns of dataMember, each with
        /// the format (a format given to a text column leaves its text as it is). A column given
        /// as "Name|{0:d}" takes the format after the bar instead.
        /// </summary>
        public static XRTable Cells(string dataMember, string format, float top, params string[] columns)
        {
            var row = new XRTableRow();
            foreach (var column in columns)
            {
                var parts = column.Split('|');
                var cell = new XRTableCell { Padding = new PaddingInfo(2, 2, 0, 0, 100F) };
                cell.DataBindings.Add(new XRBinding("Text", null, dataMember + "." + parts[0], parts.Length > 1 ? parts[1] : format ?? string.Empty));
                row.Cells.Add(cell);
            }
            return Table(top, row);
        }

        private static XRTable Table(float top, XRTableRow row)
        {
            var table = new XRTable
            {
                LocationFloat = new PointFloat(0F, top),
                SizeF = new System.Drawing.SizeF(PrintableWidth, LineHeight)
            };
            table.Rows.Add(row);
            return table;
        }

        /// <summary>
        /// A band holding the given controls, as high as the lowest of them reaches.
        /// </summary>
        public static T Band<T>(params XRControl[] controls) where T : Band, new()
        {
            var band = new T();
            var height = 0F;
            foreach (var control in controls)
            {
                band.Controls.Add(control);
                if (control.TopF + control.HeightF > height) height = control.TopF + control.HeightF;
            }
            band.HeightF = height;
            return band;
        }

        /// <summary>
        /// A group header that starts a new group each time the given fields change.
        /// </summary>
        public static GroupHeaderBand GroupHeader(string[] groupFields, params XRControl[] controls)
        {
            var band = Band<GroupHeaderBand>(controls);
            foreach (var field in groupFields)
            {
                band.GroupFields.Add(new GroupField(field));
            }
            return band;
        }

        /// <summary>
        /// A detail report over dataMember (a table, or "Parent.Relation" for the child rows of
        /// the current parent row), printing the given bands.
        /// </summary>
        public static DetailReportBand DetailReport(string dataMember, int level, params Band[] bands)
        {
            var detailReport = new DetailReportBand { DataMember = dataMember, Level = level };
            detailReport.Bands.AddRange(bands);
            return detailReport;
        }
    }
}
