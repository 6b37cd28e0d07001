/*
 * Extends the DevExpress grid control with even-row shading and skin-aware focus styling attached
 * in EndInit, Enter-key row navigation while editing, Ctrl+L toggling of yellow row highlights, a
 * lazily created undo/redo helper and helpers for adding blank or cloned rows. Highlight state
 * lives in HighlightedRowIndices, a list of row handles that gridView1_RowCellStyle reads on every
 * cell paint. The public highlight methods attach that handler before refreshing rows so the
 * repaint consults the list. The highlight methods return without effect unless MainView is a
 * GridView.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using Sytebex.Shell.View.Tools;

namespace Sytebex.Shell.View
{
	public class BaseGridControl : DevExpress.XtraGrid.GridControl
	{
		/// <summary>
		/// Null until UndoRedoHelper is first read or ResetUndoRedoHelper runs; both bind it to
		/// DefaultView cast to GridView.
		/// </summary>
		private GridUndoRedoHelper _gridUndoRedoHelper = null;

		public bool IsViewUpdating { get; set; }

		/// <summary>
		/// Holds row handles, not data source indices, because they are compared with e.RowHandle
		/// and passed to RefreshRow; each Contains check makes a cell paint linear in the list
		/// length.
		/// </summary>
		public List<int> HighlightedRowIndices = new List<int>();

		#region Constructor

		public BaseGridControl()
		{
			this.IsViewUpdating = false;
			// Subscribed once per instance, so Enter and Ctrl+L handling applies to whichever view
			// is focused.
			this.ProcessGridKey += UserControlBaseGridControl_ProcessGridKey;
		}
		#endregion

		#region Overrides
		public override void EndInit()
		{
			// DataGridMode Even Row Highlighting
			// http://www.devexpress.com/Support/Center/Example/Details/E1155
			{
				// Exact type comparison, so a class derived from either view type gets none of
				// this styling.
				if (this.MainView.GetType() == typeof(BandedGridView))
				{
					BandedGridView view = this.MainView as BandedGridView;
					if (view != null)
					{
						view.OptionsView.EnableAppearanceEvenRow = true;
						view.Appearance.EvenRow.BackColor = Color.LightBlue;
						// Removing before adding keeps a repeated EndInit from attaching the
						// handler twice, which would run the styling twice per cell.
						view.RowCellStyle -= baseGridView_RowCellStyle;
						view.RowCellStyle += baseGridView_RowCellStyle;
					}
				}
				else if (this.MainView.GetType() == typeof(GridView))
				{
					GridView view = this.MainView as GridView;
					if (view != null)
					{
						view.OptionsView.EnableAppearanceEvenRow = true;
						view.Appearance.EvenRow.BackColor = Color.LightBlue;
						view.RowCellStyle -= baseGridView_RowCellStyle;
						view.RowCellStyle += baseGridView_RowCellStyle;
					}
				}
			}

			// The base call runs after the options are set, so the view initializes with even-row
			// appearance already enabled.
			base.EndInit();
		}

		void UserControlBaseGridControl_ProcessGridKey(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// special ENTER Navigation
				// http://www.devexpress.com/Support/Center/Question/Details/F310
				ColumnView view = this.FocusedView as ColumnView;
				if ((view != null) && view.IsEditing)
				{
					// Any handle up to the last visible row passes, including negative handles
					// such as the new-item row.
					if (view.FocusedRowHandle <= view.RowCount - 1)
					{
						view.CloseEditor();
						// ShowEditor after MoveNext reopens the editor on the newly focused row,
						// so typing continues in the same column.
						view.OptionsSelection.BeginUpdate();
						view.MoveNext();
						view.OptionsSelection.EndUpdate();
						view.ShowEditor();
						// Marking the key handled stops the grid's own Enter processing; if the
						// test above fails, the grid handles Enter normally.
						e.Handled = true;
						return;
					}
				}
			}
			else 
			{
				// cell highlighting
				if (e.Control /* Strg + */ && e.KeyCode == Keys.L)
				{
					ToggleHighlightingForSelectedRows();
					e.Handled = true;
					// SuppressKeyPress keeps the L character from reaching an open cell editor.
					e.SuppressKeyPress = true;
				}
			}
		}

		public void ResetUndoRedoHelper()
		{
			// Replaces any existing helper with one bound to the current DefaultView.
			this._gridUndoRedoHelper = new GridUndoRedoHelper(this.DefaultView as GridView);
		}
		public GridUndoRedoHelper UndoRedoHelper
		{
			get
			{
				if (this._gridUndoRedoHelper == null)
				{
					this._gridUndoRedoHelper = new GridUndoRedoHelper(this.DefaultView as GridView);
				}
				return this._gridUndoRedoHelper;
			}
		}
		#region Highlighting
		public void ClearHighlights()
		{
			if (!(this.MainView is GridView))
				return;

			GridView gridView = this.MainView as GridView;
			gridView.RowCellStyle -= gridView1_RowCellStyle;
			gridView.RowCellStyle += gridView1_RowCellStyle;
			// The list is copied before clearing so exactly the previously highlighted rows
			// repaint, now finding no match in the handler, and the handler is removed afterward.
			var rowsForUpdate = HighlightedRowIndices.ToArray();
			HighlightedRowIndices.Clear();
			foreach (var highLightedRowIndex in rowsForUpdate)
			{
				gridView.RefreshRow(highLightedRowIndex);
			}
			gridView.RowCellStyle -= gridView1_RowCellStyle;
		}

		public void SetHighlights(IList<int> highLights)
		{
			// A null or empty list returns before ClearHighlights, so passing one leaves existing
			// highlights in place.
			if (!(this.MainView is GridView) || (highLights == null || highLights.Count == 0))
				return;

			// Clearing first makes this a replacement of the highlighted set, not a merge.
			ClearHighlights();

			HighlightedRowIndices.AddRange(highLights);
			GridView gridView = this.MainView as GridView;
			gridView.RowCellStyle -= gridView1_RowCellStyle;
			gridView.RowCellStyle += gridView1_RowCellStyle;
			foreach (var highLightedRowIndex in HighlightedRowIndices)
			{
				gridView.RefreshRow(highLightedRowIndex);
			}
		}

		public void ToggleHighlightingForSelectedRows()
		{
			if (!(this.MainView is GridView))
				return;

			GridView gridView = this.MainView as GridView;
			gridView.RowCellStyle -= gridView1_RowCellStyle;
			gridView.RowCellStyle += gridView1_RowCellStyle;
			// Example: highlighted {3} and selected {3, 5} gives {5}, and rows 3 and 5 repaint;
			// the handler stays attached while the list is non-empty.
			foreach (var selectedRowIndex in gridView.GetSelectedRows())
			{
				if (HighlightedRowIndices.Contains(selectedRowIndex))
					HighlightedRowIndices.Remove(selectedRowIndex);
				else
					HighlightedRowIndices.Add(selectedRowIndex);

				gridView.RefreshRow(selectedRowIndex);
			}
			if (HighlightedRowIndices.Count == 0)
				gridView.RowCellStyle -= gridView1_RowCellStyle;
		}

		private void baseGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			GridView view = this.MainView as GridView;
			Skin skin = CommonSkins.GetSkin(LookAndFeel.ActiveLookAndFeel);
			Color colorWindow = skin.Colors.GetColor("Window");
			Color colorWindowText = skin.Colors.GetColor("WindowText");
			Color colorSelected = skin.Colors.GetColor("Highlight");
			Color colorSelectedWindowless = skin.Colors.GetColor("HideSelection");
			Color colorSelectedText = skin.Colors.GetColor("HighlightText");
			Color colorDisabled = skin.Colors.GetColor("DisabledText ");
			var colorOddRow = GridSkins.GetSkin(LookAndFeel.ActiveLookAndFeel).Elements["GridOddRow"].Color;
			var colorEvenRow = GridSkins.GetSkin(LookAndFeel.ActiveLookAndFeel).Elements["GridEvenRow"].Color;

			// Together these two branches cover every column of the focused row: any cell not
			// already painted in the selection color gets the hide-selection color.
			if ((view.OptionsSelection.EnableAppearanceHideSelection == true)
				&& (e.RowHandle == view.FocusedRowHandle)
				&& (e.Column.Equals(view.FocusedColumn)))
			{
				if (!e.Appearance.BackColor.Equals(colorSelected))
					e.Appearance.BackColor = colorSelectedWindowless;
			}
			else if ((view.OptionsSelection.EnableAppearanceHideSelection == true)
				&& (e.RowHandle == view.FocusedRowHandle)
				&& (!e.Column.Equals(view.FocusedColumn)))
			{
				if (!e.Appearance.BackColor.Equals(colorSelected))
					e.Appearance.BackColor = colorSelectedWindowless;
			}

			if ((view.OptionsSelection.EnableAppearanceHideSelection == false)
				&& (view.OptionsSelection.EnableAppearanceFocusedRow == false)
				&& (view.OptionsSelection.EnableAppearanceFocusedCell == false)
				&& (view.IsFocusedView == false)
				&& (view.IsEditing == false)
				&& (e.RowHandle == view.FocusedRowHandle)
				&& (e.Column.Equals(view.FocusedColumn)))
			{
				// Odd handles take the even-row skin color and even handles the odd-row one.
				// Example: handle 1 with even-row appearance enabled gets GridEvenRow's back
				// color, otherwise the skin's Window color.
				e.Appearance.BackColor = ((e.RowHandle % 2) != 0) ? (((view.OptionsView.EnableAppearanceEvenRow == true)) ? colorEvenRow.BackColor : colorWindow) : (((view.OptionsView.EnableAppearanceOddRow == true)) ? colorOddRow.BackColor : colorWindow);
				e.Appearance.ForeColor = ((e.RowHandle % 2) != 0) ? (((view.OptionsView.EnableAppearanceEvenRow == true)) ? colorEvenRow.ForeColor : colorWindowText) : (((view.OptionsView.EnableAppearanceOddRow == true)) ? colorOddRow.ForeColor : colorWindowText);
			}

			// Runs after the focus branches so any cell that ended with a selection background
			// gets the matching selected text color.
			if (e.Appearance.BackColor.Equals(colorSelected) || e.Appearance.BackColor.Equals(colorSelectedWindowless))
				e.Appearance.ForeColor = colorSelectedText;

			// In the new-item row, columns the user cannot edit are grayed out.
			if (e.RowHandle == GridControl.NewItemRowHandle)
			{
				if ((!e.Column.OptionsColumn.AllowEdit) || (e.Column.OptionsColumn.ReadOnly))
				{
					e.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
					e.Appearance.ForeColor = System.Drawing.Color.DimGray;
				}
			}
		}
		private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			GridView view = this.MainView as GridView;

			if (HighlightedRowIndices.Contains(e.RowHandle))
			{
				// Selected cells keep the selection colors, so the selection stays visible inside
				// a highlighted row.
				if (!view.IsCellSelected(e.RowHandle, e.Column))
				{
					e.Appearance.BackColor = Color.Yellow;
					e.Appearance.ForeColor = Color.Black;
				}
			}
		}
		#endregion
		#endregion

		#region LocalMethods
		/// <summary>
		/// add new row
		/// http://www.devexpress.com/Support/Center/Question/Details/K18060/
		/// </summary>
		public void AddNewRow()
		{
			// Access the View.
			GridView gridView = this.DefaultView as GridView;

			/* Focus the new row */
			gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
			// Set focused
			gridView.FocusedRowHandle = GridControl.NewItemRowHandle;

			// Create a new row. Please note that this method is only available when an in-place row is closed.
			if (!gridView.FocusedRowModified)
			{
				// AddNewRow is called only while the new-item row holds no pending edits;
				// otherwise the call just focuses that row.
				gridView.AddNewRow();
			}
		}
		/// <summary>
		/// add new row by cloning the first selected one
		/// http://www.devexpress.com/Support/Center/Question/Details/K18066
		/// </summary>
		public void AddNewRowByCloningTheSelectedOne()
		{
			GridView gridView = this.DefaultView as GridView;
			// Find the first selected row index.
			int[] selectedRowList = gridView.GetSelectedRows();
			// The first entry of GetSelectedRows is the source; -1 when nothing is selected leaves
			// the new row blank.
			int selectedRowHandle = (selectedRowList.Length > 0) ? selectedRowList[0] : -1;
			// Create a new row. Please note that this method is only available when an in-place row is closed.
			gridView.AddNewRow();

			// Get the new row handle.
			int newRowHandle = gridView.GetRowHandle(gridView.DataRowCount);
			// Values are copied only when a source exists and the handle at position DataRowCount
			// really is the new-item row, covering every entry in Columns, visible or not.
			if ((selectedRowHandle >= 0) && (gridView.IsNewItemRow(newRowHandle)))
			{
				// Copy source cell values to the new row.
				foreach (GridColumn gridColumn in gridView.Columns)
				{
					// Get the source row's specified cell value.
					object cellValue = gridView.GetRowCellValue(selectedRowHandle, gridColumn);
					// Set the new value to the new row's corresponding cell.
					gridView.SetRowCellValue(newRowHandle, gridColumn, cellValue);
				}
			}
		}
		#endregion
	}
}
