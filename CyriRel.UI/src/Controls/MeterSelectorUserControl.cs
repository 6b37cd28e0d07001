/*
 * Shows meters in a read-only multi-select grid with check-mark selection and a label counting the
 * checked rows. Meters loads the list into a binding proxy whose named property descriptors feed
 * the grid columns. SelectedMeters reads the check marks and sets the selection through the view,
 * and Select All and Clear All both go through that setter. Each load and each SelectionChanged
 * event rewrites the count label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Sytebex.Data.Model;
using Sytebex.UI.Infrastructure.Binding;

namespace CyriRel.UI.Controls
{
    public partial class MeterSelectorUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        private readonly GridCheckMarksSelection _gridSelection;
        private readonly BindingProxyList<Meter> _source = new BindingProxyList<Meter>();

        public MeterSelectorUserControl()
        {
            InitializeComponent();

            _gridSelection = new GridCheckMarksSelection { View = gridView, ClickAnyColumn = true };

            InitializeBinding();

            _gridSelection.SelectionChanged += GridSelectionSelectionChanged;

            // Runs at construction so the label shows real counts instead of the designer's
            // placeholder text.
            _gridSelection.Clear();
            ProcessSelection(_gridSelection);
        }

        public GridCheckMarksSelection Selection
        {
            get { return _gridSelection; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<Meter> Meters
        {
            get { return _source.AsEnumerable(); }
            set
            {
                // With list-change events off during the refill, the grid gets one reset from
                // ResetBindings instead of an event per meter.
                _source.RaiseListChangedEvents = false;

                _source.Clear();

                foreach (var meter in value)
                    _source.Add(meter);

                _source.RaiseListChangedEvents = true;
                _source.ResetBindings();

                // A new list starts with nothing checked, and the label is recounted against the
                // new total.
                _gridSelection.Clear();
                ProcessSelection(_gridSelection);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<Meter> SelectedMeters
        {
            get { return _gridSelection.Rows.Cast<Meter>(); }
            set
            {
                gridView.ClearSelection();
                _gridSelection.Clear();

                gridView.BeginSelection();
                foreach (var meter in value)
                {
                    var index = _source.IndexOf(meter);
                    // IndexOf gives the position in the data source, and GetRowHandle maps it to
                    // the view's row handle, since sorting can make the two differ.
                    var rowHandle = gridView.GetRowHandle(index);
                    gridView.SelectRow(rowHandle);
                }
                gridView.EndSelection();
            }
        }

        private void GridSelectionSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            ProcessSelection(_gridSelection);
        }

        private void ProcessSelection(GridCheckMarksSelection selection)
        {
            // For example, 3 checked rows out of 10 loaded meters gives "3 of 10 selected".
            labelSelectedCount.Text = string.Format("{0} of {1} selected", selection.Count, _source.Count);
        }

        private void InitializeBinding()
        {
            // Each name must match a column FieldName set in the designer for that column to show
            // values.
            _source.AddPropertyDescriptor("ProjectName", x => x.Area.Site.Project, y => y.Name);
            _source.AddPropertyDescriptor("SiteName", x => x.Area.Site, y => y.Name);
            _source.AddPropertyDescriptor("AreaName", x => x.Area, y => y.Name);
            _source.AddPropertyDescriptor("MeterName", x => x, y => y.Name);
            _source.AddPropertyDescriptor("UtilityName", x => x.Utility, y => y.Name);
            _source.AddPropertyDescriptor("AccountNumber", x => x.AccountNumber);
            _source.AddPropertyDescriptor("MeterNumber", x => x.MeterNumber);

            grid.DataSource = _source;
        }

        private void ButtonSelectAllClick(object sender, EventArgs e)
        {
            SetAll(true);
        }

        private void ButtonClearAllClick(object sender, EventArgs e)
        {
            SetAll(false);
        }

        private void SetAll(bool isSelected)
        {
            // Clear All passes an empty list, so the setter only clears; Select All re-selects
            // every loaded meter.
            SelectedMeters = isSelected ? _source.AsEnumerable() : new List<Meter>();
        }

    }
}
