using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;

namespace CyriRel.UI.Controls
{
    /// <summary>
    /// Keeps the rows checked in a grid view: every row the view selects is checked, and stays checked
    /// until Clear is called. Raises SelectionChanged for each change.
    /// </summary>
    public class GridCheckMarksSelection
    {
        private readonly List<object> _rows = new List<object>();
        private GridView _view;

        /// <summary>
        /// The view whose selected rows are checked.
        /// </summary>
        public GridView View
        {
            get { return _view; }
            set
            {
                if (_view != null)
                    _view.SelectionChanged -= ViewSelectionChanged;

                _view = value;

                if (_view != null)
                    _view.SelectionChanged += ViewSelectionChanged;
            }
        }

        /// <summary>
        /// True when a click on any column of a row checks it, not only a click on a check column.
        /// </summary>
        public bool ClickAnyColumn { get; set; }

        public int Count
        {
            get { return _rows.Count; }
        }

        /// <summary>
        /// The checked rows, in the order they were checked.
        /// </summary>
        public IEnumerable<object> Rows
        {
            get { return _rows.ToList(); }
        }

        public event SelectionChangedEventHandler SelectionChanged;

        public void Clear()
        {
            _rows.Clear();
            OnSelectionChanged(new SelectionChangedEventArgs { IsAll = true, IsSelected = false });
        }

        private void ViewSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // An added row is checked; a refresh (a selection made between BeginSelection and
            // EndSelection) checks every row the view now selects.
            var rowHandles = e.Action == CollectionChangeAction.Add ? new[] { e.ControllerRow } : _view.GetSelectedRows();

            foreach (var rowHandle in rowHandles)
            {
                var row = _view.GetRow(rowHandle);

                if (row == null || _rows.Contains(row)) continue;

                _rows.Add(row);
                OnSelectionChanged(new SelectionChangedEventArgs { Row = row, IsSelected = true });
            }
        }

        private void OnSelectionChanged(SelectionChangedEventArgs args)
        {
            if (SelectionChanged != null)
                SelectionChanged(this, args);
        }
    }
}
