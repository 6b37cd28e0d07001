// Stand-in for DevExpress.Data: sort orders, unbound column types and the row events of bound data.
using System;
using System.ComponentModel;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public class RowDeletedEventArgs : EventArgs
    {
        public RowDeletedEventArgs(int rowHandle, object row) : this(rowHandle, row, rowHandle) { }
        public RowDeletedEventArgs(int rowHandle, object row, int listSourceIndex) { RowHandle = rowHandle; Row = row; ListSourceIndex = listSourceIndex; }
        public int ListSourceIndex { get; private set; }
        public int RowHandle { get; private set; }
        public object Row { get; private set; }
    }
    public delegate void RowDeletedEventHandler(object sender, RowDeletedEventArgs e);

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() : this(CollectionChangeAction.Refresh, int.MinValue) { }
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
        public CollectionChangeAction Action { get; private set; }
        public int ControllerRow { get; private set; }
    }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
