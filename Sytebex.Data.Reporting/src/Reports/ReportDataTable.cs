using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Sytebex.Data.Reporting.Reports
{
    /// <summary>
    /// Base of the tables of the report data sets, which are written by hand in the manner of typed
    /// DataSets: each table makes rows of its own row type, reached by index, counted and
    /// enumerated, and added from their column values in column order.
    /// </summary>
    public abstract class ReportDataTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
    {
        protected ReportDataTable(string tableName) : base(tableName)
        {
        }

        public int Count => Rows.Count;

        public TRow this[int index] => (TRow)Rows[index];

        protected DataColumn AddColumn(string columnName, Type type)
        {
            return Columns.Add(columnName, type);
        }

        protected TRow AddRowWithValues(params object[] values)
        {
            var row = (TRow)NewRow();
            row.ItemArray = values;
            Rows.Add(row);
            return row;
        }

        protected abstract TRow CreateRow(DataRowBuilder builder);

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => CreateRow(builder);

        protected override Type GetRowType() => typeof(TRow);

        protected override DataTable CreateInstance() => (DataTable)Activator.CreateInstance(GetType());

        public IEnumerator<TRow> GetEnumerator()
        {
            foreach (DataRow row in Rows)
            {
                yield return (TRow)row;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
