/*
 * Declares a private enumeration nested in the partial RateConsumptionItemView class, with four
 * members naming cell, column, row and all-row selections.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Windows;
using System.Data.SqlClient;

namespace Sytebex.Shell.View
{
    /// <summary>
    /// Class RateConsumptionItemView.
    /// </summary>
    /// <seealso cref="Sytebex.Shell.View.BaseView" />
    public partial class RateConsumptionItemView : BaseView
    {
        /// <summary>
        /// Enum CopyMode
        /// </summary>
        private enum CopyMode
        {
            /// <summary>
            /// No member sets a value, so SelectedCells is 0 and is also default(CopyMode); each
            /// later member is one higher, ending with AllRows at 3.
            /// </summary>
            SelectedCells,
            SelectedColumns,
            SelectedRows,
            AllRows
        }
    }
}
