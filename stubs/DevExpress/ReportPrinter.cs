// Stand-in for the DevExpress report engine: prints a report's bands over its data rows into pages of text bricks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// Prints a report: the report header, then for each row of its data (DataSource and DataMember) the group headers
    /// whose group fields change, the detail band and the detail reports, then the group and report footers.
    /// Each printed band evaluates its controls' bindings, raises BeforePrint (which may cancel it) and adds its controls'
    /// texts to the page: controls at the same height make one row, a table one row for each of its rows.
    /// Page breaks of bands start new pages; the page header, page footer and margin bands print on every page.
    /// </summary>
    internal class ReportPrinter
    {
        readonly XtraReport report;
        readonly List<Page> pages = new List<Page>();
        readonly List<LevelState> levels = new List<LevelState>();
        readonly List<Tuple<PageInfoBrick, XRPageInfo, Page>> pageInfos = new List<Tuple<PageInfoBrick, XRPageInfo, Page>>();
        Page page;
        List<object> scopeRows;

        class LevelState
        {
            public XtraReportBase Owner;
            public string DataMember;
            public object DataSource;
        }

        public ReportPrinter(XtraReport report) { this.report = report; }

        public List<Page> Print()
        {
            var e = new PrintEventArgs();
            report.RaiseReportBeforePrint(e);
            if (e.Cancel) return pages;
            NewPage(true);
            PrintLevel(report, null);
            if (page.Lines.Count == 0 && page.InnerBricks.Count == 0 && pages.Count > 1) pages.Remove(page);
            // Page header, page footer and margin bands are added only after all data bands have
            // printed, so a page holds whatever its bands produced. Pages break only where a
            // band's PageBreak asks for it, while DevExpress also starts a new page when the
            // content passes the page height.
            for (var index = 0; index < pages.Count; index++) AddPageBands(pages[index], index);
            foreach (var info in pageInfos) info.Item1.Text = info.Item2.TextFor(pages.IndexOf(info.Item3), pages.Count);
            report.RaiseAfterPrint();
            return pages;
        }

        void NewPage(bool force)
        {
            if (!force && page != null && page.Lines.Count == 0) return;
            page = new Page();
            pages.Add(page);
        }

        // Data

        /// <summary>Prints one level (the report, or a detail report for the current row of its parent).</summary>
        void PrintLevel(XtraReportBase owner, LevelState parent)
        {
            var level = new LevelState { Owner = owner, DataSource = owner.DataSource ?? parent?.DataSource, DataMember = owner.DataMember };
            var rows = RowsOf(level, parent);
            if (rows == null)
            {
                if (parent != null) return;
                rows = new List<object> { null };
            }
            if (rows.Count == 0 && parent != null) return;
            var bands = owner.Bands.ToList();
            var reportHeader = bands.OfType<ReportHeaderBand>().FirstOrDefault();
            var reportFooter = bands.OfType<ReportFooterBand>().FirstOrDefault();
            var detail = bands.OfType<DetailBand>().FirstOrDefault();
            var headers = bands.OfType<GroupHeaderBand>().OrderByDescending(b => b.Level).ToList();
            var footers = bands.OfType<GroupFooterBand>().ToList();
            var detailReports = bands.OfType<DetailReportBand>().OrderBy(b => b.Level).ToList();
            rows = Sort(rows, headers, detail);

            levels.Add(level);
            owner.RowCount = rows.Count;
            try
            {
                SetRow(owner, rows, 0);
                scopeRows = rows;
                PrintBand(reportHeader);
                object[] previousKeys = null;
                for (var index = 0; index < rows.Count; index++)
                {
                    var keys = headers.Select(h => KeyOf(rows[index], h)).ToArray();
                    var changed = previousKeys == null ? 0 : FirstChange(previousKeys, keys);
                    if (previousKeys != null && changed < headers.Count)
                    {
                        SetRow(owner, rows, index - 1);
                        for (var g = headers.Count - 1; g >= changed; g--) { scopeRows = GroupRows(rows, headers, g, index - 1); PrintBand(FooterOf(headers[g], footers)); }
                    }
                    SetRow(owner, rows, index);
                    if (previousKeys == null || changed < headers.Count)
                        for (var g = changed; g < headers.Count; g++) { scopeRows = GroupRows(rows, headers, g, index); PrintBand(headers[g]); }
                    scopeRows = new List<object> { rows[index] };
                    PrintBand(detail);
                    foreach (var detailReport in detailReports) PrintLevel(detailReport, level);
                    previousKeys = keys;
                }
                SetRow(owner, rows, rows.Count - 1);
                // Without rows no group was opened, so no group footer closes one.
                if (rows.Count > 0)
                    for (var g = headers.Count - 1; g >= 0; g--) { scopeRows = GroupRows(rows, headers, g, rows.Count - 1); PrintBand(FooterOf(headers[g], footers)); }
                scopeRows = rows;
                foreach (var footer in footers.Where(f => !headers.Any(h => h.Level == f.Level))) PrintBand(footer);
                PrintBand(reportFooter);
            }
            finally { levels.Remove(level); }
        }

        static void SetRow(XtraReportBase owner, IList<object> rows, int index)
        {
            owner.CurrentRowIndex = index;
            owner.currentRow = index >= 0 && index < rows.Count ? rows[index] : null;
        }

        /// <summary>The rows of the group (at header index g and outer) that the row at index belongs to.</summary>
        static List<object> GroupRows(List<object> rows, List<GroupHeaderBand> headers, int g, int index)
        {
            Func<int, object[]> keys = i => headers.Take(g + 1).SelectMany(h => KeyOf(rows[i], h)).ToArray();
            var key = keys(index);
            var first = index;
            while (first > 0 && keys(first - 1).SequenceEqual(key)) first--;
            var last = index;
            while (last + 1 < rows.Count && keys(last + 1).SequenceEqual(key)) last++;
            return rows.GetRange(first, last - first + 1);
        }

        static GroupFooterBand FooterOf(GroupHeaderBand header, List<GroupFooterBand> footers) { return footers.FirstOrDefault(f => f.Level == header.Level); }

        static int FirstChange(object[] previous, object[] current)
        {
            for (var i = 0; i < current.Length; i++) if (!((object[])previous[i]).SequenceEqual((object[])current[i])) return i;
            return current.Length;
        }

        static object[] KeyOf(object row, GroupHeaderBand header) { return header.GroupFields.Select(f => BoundData.GetValue(row, f.FieldName)).ToArray(); }

        static List<object> Sort(List<object> rows, List<GroupHeaderBand> headers, DetailBand detail)
        {
            var fields = headers.SelectMany(h => h.GroupFields).Concat(detail == null ? Enumerable.Empty<GroupField>() : detail.SortFields).Where(f => f.SortOrder != XRColumnSortOrder.None).ToList();
            if (fields.Count == 0 || rows.Any(r => r == null)) return rows;
            IOrderedEnumerable<object> ordered = null;
            foreach (var field in fields)
            {
                Func<object, object> key = r => { var v = BoundData.GetValue(r, field.FieldName); return v == DBNull.Value ? null : v; };
                if (ordered == null) ordered = field.SortOrder == XRColumnSortOrder.Ascending ? rows.OrderBy(key, ValueComparer.Instance) : rows.OrderByDescending(key, ValueComparer.Instance);
                else ordered = field.SortOrder == XRColumnSortOrder.Ascending ? ordered.ThenBy(key, ValueComparer.Instance) : ordered.ThenByDescending(key, ValueComparer.Instance);
            }
            return ordered.ToList();
        }

        class ValueComparer : IComparer<object>
        {
            public static readonly ValueComparer Instance = new ValueComparer();
            public int Compare(object x, object y)
            {
                if (x == null) return y == null ? 0 : -1;
                if (y == null) return 1;
                if (x is IComparable comparable && x.GetType() == y.GetType()) return comparable.CompareTo(y);
                return string.Compare(Convert.ToString(x, CultureInfo.InvariantCulture), Convert.ToString(y, CultureInfo.InvariantCulture), StringComparison.Ordinal);
            }
        }

        /// <summary>
        /// Rows of a level: for a detail report named "Parent.Relation", the related child rows of the parent's current row;
        /// otherwise the rows of the table (or list) that DataMember names. Null when the level has no data.
        /// </summary>
        static List<object> RowsOf(LevelState level, LevelState parent)
        {
            if (level.DataSource == null) return null;
            var member = level.DataMember;
            if (parent != null && !string.IsNullOrEmpty(member) && member.Contains(".") && level.DataSource is DataSet dataSet)
            {
                var relationName = BoundData.LastPart(member);
                var parentRow = parent.Owner.currentRow as DataRowView;
                if (parentRow != null && dataSet.Relations.Contains(relationName))
                    return parentRow.CreateChildView(relationName).Cast<object>().ToList();
            }
            var list = BoundData.GetList(level.DataSource, string.IsNullOrEmpty(member) ? null : member);
            return list == null ? null : list.Cast<object>().ToList();
        }

        /// <summary>The value a binding's data member names, from the row being printed at the level it belongs to.</summary>
        object ValueOf(XRBinding binding)
        {
            var member = binding.DataMember ?? string.Empty;
            if (binding.DataSource != null && binding.DataSource != levels.LastOrDefault()?.DataSource)
            {
                var ownList = BoundData.GetList(binding.DataSource, member.Contains(".") ? BoundData.FirstPart(member) : null);
                return Clean(ownList != null && ownList.Count > 0 ? BoundData.GetValue(ownList[0], BoundData.LastPart(member)) : null);
            }
            for (var i = levels.Count - 1; i >= 0; i--)
            {
                var level = levels[i];
                if (!string.IsNullOrEmpty(level.DataMember) && member.StartsWith(level.DataMember + ".", StringComparison.Ordinal))
                    return Clean(BoundData.GetValue(level.Owner.currentRow, member.Substring(level.DataMember.Length + 1)));
            }
            if (!member.Contains(".")) return Clean(BoundData.GetValue(levels.LastOrDefault()?.Owner.currentRow, member));
            var list = BoundData.GetList(levels.LastOrDefault()?.DataSource ?? report.DataSource, BoundData.FirstPart(member));
            if (list != null && list.Count > 0) return Clean(BoundData.GetValue(list[0], member.Substring(member.IndexOf('.') + 1)));
            return null;
        }

        /// <summary>The summary of a binding's value over the rows of the band's group or report.</summary>
        object Summarize(XRSummary summary, XRBinding binding)
        {
            var level = levels.LastOrDefault();
            if (level == null || scopeRows == null) return null;
            var saved = level.Owner.currentRow;
            var values = new List<object>();
            foreach (var row in scopeRows) { level.Owner.currentRow = row; values.Add(ValueOf(binding)); }
            level.Owner.currentRow = saved;
            var present = values.Where(v => v != null).ToList();
            var numbers = present.Select(v => { double d; return double.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? (double?)d : null; }).Where(d => d.HasValue).Select(d => d.Value).ToList();
            switch (summary.Func)
            {
                case SummaryFunc.Count: return summary.IgnoreNullValues ? present.Count : values.Count;
                case SummaryFunc.DCount: return present.Distinct().Count();
                case SummaryFunc.Avg: return numbers.Count == 0 ? (object)null : numbers.Average();
                case SummaryFunc.Min: return numbers.Count == 0 ? (object)null : numbers.Min();
                case SummaryFunc.Max: return numbers.Count == 0 ? (object)null : numbers.Max();
                case SummaryFunc.RecordNumber: return scopeRows.IndexOf(saved) + 1;
                // Any other summary function, such as DevExpress's Median, StdDev or Var, gives
                // the plain sum of the numeric values here, while DevExpress computes each
                // function as named.
                default: return numbers.Sum();
            }
        }

        static object Clean(object value) { return value == DBNull.Value ? null : value; }

        static string Format(string format, object value)
        {
            if (value == null) return string.Empty;
            if (string.IsNullOrEmpty(format)) return Convert.ToString(value, CultureInfo.CurrentCulture);
            try
            {
                if (format.Contains("{0")) return string.Format(CultureInfo.CurrentCulture, format, value);
                return value is IFormattable formattable ? formattable.ToString(format, CultureInfo.CurrentCulture) : Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            catch (FormatException) { return Convert.ToString(value, CultureInfo.CurrentCulture); }
        }

        // Bands and controls

        void PrintBand(Band band)
        {
            if (band == null || !band.Visible) return;
            if (band.PageBreak == PageBreak.BeforeBand || band.PageBreak == PageBreak.BeforeBandExceptFirstEntry) NewPage(false);
            if (!band.RaiseBeforePrint()) return;
            if (!band.Visible) return;
            AddLines(page, RenderControls(band.Controls, page));
            band.RaiseAfterPrint();
            // AfterBandExceptLastEntry starts a new page after every entry here, just as AfterBand
            // does, while DevExpress leaves out the break after the last entry. Only an empty page
            // at the very end of the report is removed afterwards.
            if (band.PageBreak == PageBreak.AfterBand || band.PageBreak == PageBreak.AfterBandExceptLastEntry) NewPage(true);
        }

        /// <summary>Prints the page header and footer and the margin bands of the report on a page.</summary>
        void AddPageBands(Page target, int index)
        {
            var before = new List<List<Brick>>();
            var after = new List<List<Brick>>();
            foreach (var band in report.Bands.Where(b => b is TopMarginBand || b is PageHeaderBand).OrderBy(b => b is PageHeaderBand ? 1 : 0))
                if (band.Visible && band.RaiseBeforePrint() && band.Visible) { before.AddRange(RenderControls(band.Controls, target)); band.RaiseAfterPrint(); }
            foreach (var band in report.Bands.Where(b => b is PageFooterBand || b is BottomMarginBand).OrderBy(b => b is BottomMarginBand ? 1 : 0))
                if (band.Visible && band.RaiseBeforePrint() && band.Visible) { after.AddRange(RenderControls(band.Controls, target)); band.RaiseAfterPrint(); }
            target.Lines.InsertRange(0, before.Where(l => l.Count > 0));
            target.Lines.AddRange(after.Where(l => l.Count > 0));
        }

        static void AddLines(Page target, List<List<Brick>> lines) { target.Lines.AddRange(lines.Where(l => l.Count > 0)); }

        /// <summary>Prints controls: bindings, then BeforePrint; controls at the same height make one row, in order from the left.</summary>
        List<List<Brick>> RenderControls(IEnumerable<XRControl> controls, Page target)
        {
            var printed = new List<XRControl>();
            foreach (var control in controls.ToList())
            {
                if (!control.Visible) continue;
                ApplyBindings(control);
                if (!control.RaiseBeforePrint() || !control.Visible) continue;
                if (control is XRChart chart) chart.BindData(levels.LastOrDefault()?.DataSource ?? report.DataSource);
                printed.Add(control);
            }
            var lines = new List<List<Brick>>();
            // Controls become text rows, grouped by their rounded top and ordered left to right
            // within a row, while DevExpress places each brick at its own position and size on the
            // page.
            foreach (var row in printed.GroupBy(c => Math.Round(c.TopF)).OrderBy(g => g.Key))
            {
                var line = new List<Brick>();
                foreach (var control in row.OrderBy(c => c.LeftF))
                {
                    if (control is XRTable table) { lines.Add(line); line = new List<Brick>(); lines.AddRange(RenderTable(table, target)); continue; }
                    if (control is XRPanel panel) { lines.Add(line); line = new List<Brick>(); lines.AddRange(RenderPanel(panel, target)); continue; }
                    var brick = BrickOf(control, target);
                    if (brick == null) continue;
                    target.InnerBricks.Add(brick);
                    if (brick.Text != null && (brick.Text.Length > 0 || brick is PageInfoBrick)) line.Add(brick);
                }
                lines.Add(line);
            }
            foreach (var control in printed) control.RaiseAfterPrint();
            return lines;
        }

        List<List<Brick>> RenderPanel(XRPanel panel, Page target)
        {
            var composite = new CompositeBrick { BrickOwner = panel };
            var before = target.InnerBricks.Count;
            var lines = RenderControls(panel.Controls, target);
            var inner = target.InnerBricks.Skip(before).ToList();
            while (target.InnerBricks.Count > before) target.InnerBricks.RemoveAt(target.InnerBricks.Count - 1);
            foreach (var brick in inner) composite.InnerBricks.Add(brick);
            target.InnerBricks.Add(composite);
            return lines;
        }

        List<List<Brick>> RenderTable(XRTable table, Page target)
        {
            var composite = new CompositeBrick { BrickOwner = table };
            var lines = new List<List<Brick>>();
            foreach (var row in table.Rows.ToList())
            {
                if (!row.Visible) continue;
                ApplyBindings(row);
                if (!row.RaiseBeforePrint() || !row.Visible) continue;
                var line = new List<Brick>();
                foreach (var cell in row.Cells.ToList())
                {
                    if (!cell.Visible) continue;
                    ApplyBindings(cell);
                    if (!cell.RaiseBeforePrint()) continue;
                    var brick = BrickOf(cell, target);
                    composite.InnerBricks.Add(brick);
                    line.Add(brick);
                    cell.RaiseAfterPrint();
                }
                row.RaiseAfterPrint();
                lines.Add(line);
            }
            target.InnerBricks.Add(composite);
            return lines;
        }

        Brick BrickOf(XRControl control, Page target)
        {
            if (control is XRPageInfo info)
            {
                var pageBrick = new PageInfoBrick { BrickOwner = control, Text = string.Empty };
                pageInfos.Add(Tuple.Create(pageBrick, info, target));
                return pageBrick;
            }
            if (control is XRRichText rich) return new RichTextBrick { BrickOwner = control, Text = rich.Text, RtfText = rich.Rtf };
            if (control is XRCheckBox check) return new CheckBoxBrick { BrickOwner = control, Text = control.Text, CheckState = check.CheckState };
            if (control is XRPictureBox picture) return new ImageBrick { BrickOwner = control, Image = picture.Image, Text = string.Empty };
            if (control is XRLine) return new LineBrick { BrickOwner = control, Text = string.Empty };
            // A chart prints as an image brick with no image set here, while DevExpress draws the
            // chart into its brick.
            if (control is XRChart) return new ImageBrick { BrickOwner = control, Text = string.Empty };
            if (control is XRLabel || control.GetType() == typeof(XRControl)) return new TextBrick { BrickOwner = control, Text = control.Text, XlsxFormatString = control.XlsxFormatString };
            // Any other control type, such as a barcode, adds no brick and prints nothing here,
            // while DevExpress creates a brick for it.
            return null;
        }

        /// <summary>Sets each bound property from the data: EvaluateBinding may change the value or the format; the formatted value becomes the text.</summary>
        void ApplyBindings(XRControl control)
        {
            foreach (var binding in control.DataBindings.ToList())
            {
                if (control is XRLabel label && label.Summary.Running != SummaryRunning.None && binding.PropertyName == "Text")
                {
                    control.Text = Format(string.IsNullOrEmpty(label.Summary.FormatString) ? binding.FormatString : label.Summary.FormatString, Summarize(label.Summary, binding));
                    continue;
                }
                var e = new BindingEventArgs(binding, ValueOf(binding));
                control.RaiseEvaluateBinding(e);
                switch (binding.PropertyName)
                {
                    case "Text": control.Text = Format(binding.FormatString, e.Value); break;
                    case "Tag": control.Tag = e.Value; break;
                    case "Rtf": if (control is XRRichText rich) rich.Rtf = Convert.ToString(e.Value); break;
                    case "Checked": if (control is XRCheckBox box) box.Checked = e.Value is bool flag && flag; break;
                    case "CheckState": if (control is XRCheckBox stateBox && e.Value != null) stateBox.CheckState = (System.Windows.Forms.CheckState)Convert.ToInt32(e.Value); break;
                    case "Visible": control.Visible = !(e.Value is bool visible) || visible; break;
                    case "NavigateUrl": control.NavigateUrl = Convert.ToString(e.Value); break;
                    case "Bookmark": control.Bookmark = Convert.ToString(e.Value); break;
                    default:
                        var property = control.GetType().GetProperty(binding.PropertyName);
                        if (property != null && property.CanWrite && e.Value != null) property.SetValue(control, BoundData.ConvertTo(e.Value, property.PropertyType), null);
                        break;
                }
            }
        }
    }
}
