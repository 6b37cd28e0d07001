/*
 * Adds rubber-band selection and copy/paste to a grid of tier TextEdits. A left-button drag on the
 * charge details panel highlights every editor the rectangle touches and rebuilds the shared
 * SelectedTiers, SelectedColumns and SelectedCells lists. While the drag runs, a snapshot of the
 * tier panels is shown on panelDrawing with a focus rectangle over it. Both the editors' own
 * context menu and popupMenu1 send copy requests to CopySelectedCellsToClipboard with a CopyMode,
 * and paste requests to PasteToTierControls. GetSkinColors runs at the start of each drag so that
 * the colour fields are set before editors are cleared or highlighted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Sytebex.Shell.View
{
    using Sytebex.Shell.Properties;
    public partial class RateConsumptionItemView : BaseView
    {
        private void tierEditor_Properties_BeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            // Check already edited
            for (int idx = e.Menu.Items.Count - 1; idx >= 0; idx--)
            {
                // The "Copy All Tieres" item is inserted last, so finding it means this menu was
                // already extended; returning here stops duplicate items and a second
                // OnPasteClicked subscription.
                if (e.Menu.Items[idx].Caption == "Copy All Tieres")
                    return;
            }

            //Remove unsupported menu items
            for (int idx = e.Menu.Items.Count - 1; idx >= 0; idx--)
            {
                // Cut, select all and delete are removed from the menu. The loop runs backwards so
                // that RemoveAt does not shift items that have not yet been checked.
                if (Equals(e.Menu.Items[idx].Tag, StringId.TextEditMenuCut) ||
                    Equals(e.Menu.Items[idx].Tag, StringId.TextEditMenuSelectAll)
                    || Equals(e.Menu.Items[idx].Tag, StringId.TextEditMenuDelete))
                {
                    e.Menu.Items.RemoveAt(idx);
                }
            }

            Int32 addPosition = -1;
            // addPosition ends up as the paste item's index, and the three copy items are inserted
            // in front of it. For example, if paste is at index 2, the new items go to 2, 3 and 4,
            // and paste moves to 5.
            for (int idx = e.Menu.Items.Count - 1; idx >= 0; idx--)
            {
                if (Equals(e.Menu.Items[idx].Tag, StringId.TextEditMenuPaste))
                {
                    addPosition = idx;

                    e.Menu.Items[idx].BeginGroup = true;
                    e.Menu.Items[idx].Image = Resources.paste_16x16;

                    // This subscription happens only on the first pass for a given menu, because
                    // of the marker check at the top.
                    e.Menu.Items[idx].Click += OnPasteClicked;
                }
                else if (Equals(e.Menu.Items[idx].Tag, StringId.TextEditMenuCopy))
                {
                    e.Menu.Items[idx].BeginGroup = true;
                    e.Menu.Items[idx].Caption = "Copy Selected Text";
                }

            }

            // The cell and tier copy items need an existing drag selection; "Copy All Tieres"
            // stays enabled either way.
            bool enabled = SelectedCells.Count > 0;

            DXMenuItem copyAllColumn = new DXMenuItem("Copy Selected Cells", OnCopySelectedCellsClicked, Resources.stackedlayout_16x16);
            copyAllColumn.Shortcut = Shortcut.None;
            copyAllColumn.Enabled = enabled;
            e.Menu.Items.Insert(addPosition, copyAllColumn);
            addPosition++;

            DXMenuItem copyColumn = new DXMenuItem("Copy Selected Tiers", OnCopySelectedTiersClicked, Resources.insertrows_16x16);
            copyColumn.Shortcut = Shortcut.None;
            copyColumn.Enabled = enabled;
            e.Menu.Items.Insert(addPosition, copyColumn);
            addPosition++;

            DXMenuItem copyAll = new DXMenuItem("Copy All Tieres", OnCopyAllTiersClicked, Resources.copy_16x16);
            copyAll.Shortcut = Shortcut.None;
            e.Menu.Items.Insert(addPosition, copyAll);
        }

        /// <summary>
        /// Each editor-menu handler maps to one CopyMode; the popupMenu1 handlers further down map
        /// to the same modes.
        /// </summary>
        public void OnCopySelectedCellsClicked(Object sender, EventArgs e)
        {
            //set Clipboard data
            CopySelectedCellsToClipboard(CopyMode.SelectedCells);
        }

        public void OnCopySelectedTiersClicked(Object sender, EventArgs e)
        {
            //set Clipboard data
            CopySelectedCellsToClipboard(CopyMode.SelectedRows);
        }

        public void OnCopyAllTiersClicked(Object sender, EventArgs e)
        {
            //set Clipboard data
            CopySelectedCellsToClipboard(CopyMode.AllRows);
        }

        public void OnPasteClicked(Object sender, EventArgs e)
        {
            PasteToTierControls();
        }

        private void panelChargeDetails_MouseDown(Object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Colours are read again at the start of each drag, so the current skin's colours
                // are the ones used for highlighting.
                GetSkinColors();

                ClearControlSelections();

                isSelecting = true;

                // The point is converted through screen coordinates into panelDrawing's client
                // space, because the selection rectangle and the editor bounds are both compared
                // there.
                Point scrPos = ((Control) sender).PointToScreen(e.Location);

                startPos = panelDrawing.PointToClient(scrPos);

                // The point is clamped to the overlay area. X stays in [1, width-1]; for example,
                // with a width of 400, -5 becomes 1 and 500 becomes 399. Y is limited to the
                // height that ShowDrawingPanel gives panelDrawing.
                startPos.X = Math.Max(1, Math.Min(startPos.X, panelChargeDetails.Width - 1));
                startPos.Y = Math.Max(1, Math.Min(startPos.Y, panelChargeDetails.Height - panelTieredCharges.Top - 1));

                currentPos = startPos;
            }
        }

        private void panelChargeDetails_MouseUp(Object sender, MouseEventArgs e)
        {
            // Checking isSelecting ignores button-ups that had no matching left-button down.
            if (e.Button == MouseButtons.Left && isSelecting)
            {
                isSelecting = false;
                // Hiding the overlay shows the live editors with their highlight colours again.
                // The selection lists are kept for later copy commands.
                panelDrawing.Visible = false;
                panelChargeDetails.Refresh();
            }
        }

        private void panelChargeDetails_MouseMove(Object sender, MouseEventArgs e)
        {
            if (isSelecting)
            {
                Point scrPos = ((Control) sender).PointToScreen(e.Location);
                currentPos = panelDrawing.PointToClient(scrPos);

                currentPos.X = Math.Max(1, Math.Min(currentPos.X, panelChargeDetails.Width - 1));
                currentPos.Y = Math.Max(1, Math.Min(currentPos.Y, panelChargeDetails.Height - panelTieredCharges.Top - 1));

                // The overlay appears only on the first move, so a simple click without a drag
                // never covers the editors.
                if (!panelDrawing.Visible)
                {
                    ShowDrawingPanel();
                }

                // Marking comes before cloning so that the snapshot shows the new highlight
                // colours. Refresh then repaints the snapshot, and the focus rectangle is drawn on
                // top of it.
                MarkSelectedControls();

                CloneImageToDrawingPanel();
                panelDrawing.Refresh();

                DrawFocusRectangle();
            }
        }

        private void ShowDrawingPanel()
        {
            // The overlay runs from the top of the tier panel to the bottom of the charge details
            // panel, across its full width.
            panelDrawing.Top = panelTieredCharges.Top;
            panelDrawing.Width = panelChargeDetails.Width;
            panelDrawing.Height = panelChargeDetails.Height - panelTieredCharges.Top;

            panelDrawing.Visible = true;
        }

        private void CloneImageToDrawingPanel()
        {
            Bitmap bmp = new Bitmap(panelDrawing.Width, panelDrawing.Height);

            Rectangle drawRect = new Rectangle(panelTieredCharges.Left, 0, panelTieredCharges.Right,
                panelTieredCharges.Height);

            // The tier panel is drawn at its Left offset and y 0 in the bitmap, matching the
            // overlay's origin at panelTieredCharges.Top.
            panelTieredCharges.DrawToBitmap(bmp, drawRect);

            // The group charges panel is added to the snapshot only when panelGroupCover is
            // hidden.
            if (!panelGroupCover.Visible)
            {
                drawRect = new Rectangle(panelGroupCharges.Left, 0, panelGroupCharges.Right, panelGroupCharges.Height);

                panelGroupCharges.DrawToBitmap(bmp, drawRect);
            }

            // The old bitmap is disposed only after the picture box holds the new one, so a new
            // bitmap per mouse move does not pile up.
            Image oldImage = pictureBox1.Image;
            pictureBox1.Image = bmp;
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
        }

        private void GetSkinColors()
        {
            // The skin is taken from editConsumptionCharge1's active look and feel.
            Skin skin = CommonSkins.GetSkin(editConsumptionCharge1.LookAndFeel.ActiveLookAndFeel);

            highLightBackColor = skin.Colors.GetColor("Highlight");
            hideSelectionBackColor = skin.Colors.GetColor("HideSelection");
            highLightTextColor = skin.Colors.GetColor("HighlightText");
            windowBackColor = skin.Colors.GetColor("Window");
            windowTextColor = skin.Colors.GetColor("WindowText");

            disabledBackColor = skin.Colors.GetColor("DisabledControl");
            disabledTextColor = skin.Colors.GetColor("DisabledText");
        }

        private void ClearControlSelections()
        {
            // switch off all cell's selection
            for (int tierIndex = 0; tierIndex < tierColumns.Length; tierIndex++)
            {
                for (int column = 0; column < tierColumns[tierIndex].Length; column++)
                {
                    TextEdit theEdit = tierColumns[tierIndex][column];

                    // Disabled editors paint with AppearanceDisabled, so colours set on Appearance
                    // would not show for them.
                    if (theEdit.Enabled)
                    {
                        theEdit.Properties.Appearance.BackColor = windowBackColor;
                        theEdit.Properties.Appearance.ForeColor = windowTextColor;
                    }
                    else
                    {
                        theEdit.Properties.AppearanceDisabled.BackColor = disabledBackColor;
                        theEdit.Properties.AppearanceDisabled.ForeColor = disabledTextColor;
                    }
                }
            }
        }

        private void MarkSelectedControls()
        {
            if (!isSelecting)
            {
                return;
            }

            Rectangle rect = getRectangle();

            // The lists are rebuilt on every move, so shrinking the drag also deselects editors
            // that fall outside it.
            SelectedTiers.Clear();
            SelectedColumns.Clear();
            SelectedCells.Clear();

            for (int column = 0; column < tierColumns.Length; column++)
            {
                for (int tierIndex = 0; tierIndex < tierColumns[column].Length; tierIndex++)
                {
                    TextEdit theEdit = tierColumns[column][tierIndex];

                    // The editor's bounds are mapped through screen coordinates into panelDrawing
                    // space, which is the space getRectangle uses.
                    Rectangle rectEdit = panelDrawing.RectangleToClient(theEdit.RectangleToScreen(theEdit.DisplayRectangle));
                    // A drag of 5 px or less in either direction selects nothing. For example, a
                    // 5x40 rectangle highlights no editor.
                    bool isSelected = rect.Width > 5 && rect.Height > 5 && rect.IntersectsWith(rectEdit);

                    if (theEdit.Enabled)
                    {
                        theEdit.Properties.Appearance.BackColor = isSelected ? highLightBackColor : windowBackColor;
                        theEdit.Properties.Appearance.ForeColor = isSelected ? highLightTextColor : windowTextColor;
                    }
                    else
                    {
                        theEdit.Properties.AppearanceDisabled.BackColor = isSelected ? highLightBackColor : disabledBackColor;
                        theEdit.Properties.AppearanceDisabled.ForeColor = isSelected ? highLightTextColor : disabledTextColor;
                    }

                    if (isSelected)
                    {
                        if (!SelectedTiers.Contains(tierIndex))
                        {
                            SelectedTiers.Add(tierIndex);
                        }

                        if (!SelectedColumns.Contains(column))
                        {
                            SelectedColumns.Add(column);
                        }

                        // A cell key is the outer index times 100 plus the inner index, so column
                        // 2, tier 7 gives 207. Keys stay distinct only while the inner index is
                        // below 100.
                        SelectedCells.Add((column * 100) + tierIndex);
                    }
                }
            }
        }

        private Rectangle getRectangle()
        {
            // Taking the min corner and absolute sizes lets a drag go in any direction. For
            // example, a start of (50,80) and a current point of (20,100) give (20,80,30,20).
            return new Rectangle(
                Math.Min(startPos.X, currentPos.X),
                Math.Min(startPos.Y, currentPos.Y),
                Math.Abs(startPos.X - currentPos.X),
                Math.Abs(startPos.Y - currentPos.Y));
        }

        private void DrawFocusRectangle()
        {
            // The rectangle is drawn straight onto the panel's window DC. The Graphics object is
            // disposed before the DC is released.
            IntPtr hdc = GetWindowDC(panelDrawing.Handle);

            Graphics g = Graphics.FromHdc(hdc);

            ControlPaint.DrawFocusRectangle(g, getRectangle());

            g.Dispose();
            ReleaseDC(panelDrawing.Handle, hdc);
        }

        private void panelDrawing_Paint(Object sender, PaintEventArgs e)
        {
            // Any repaint during a drag would wipe the focus rectangle, so it is drawn again here.
            if (isSelecting)
            {
                DrawFocusRectangle();
            }
        }

        private void panelChargeDetails_MouseClick(Object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // popupMenu1 follows the same enable rule as the editor menu: the selection-based
                // copy items need at least one selected cell.
                if (SelectedCells.Count > 0)
                {
                    menuItemCopySelectedTiers.Enabled = true;
                    menuItemCopySelectedCells.Enabled = true;
                }
                else
                {
                    menuItemCopySelectedTiers.Enabled = false;
                    menuItemCopySelectedCells.Enabled = false;
                }

                Control panel = sender as Control;
                // The click point is converted to screen coordinates to place the popup under the
                // cursor.
                popupMenu1.ShowPopup(panel.PointToScreen(e.Location));
            }
        }

        private void menuItemPaste_ItemClick(Object sender, ItemClickEventArgs e)
        {
            PasteToTierControls();
        }

        private void menuItemCopyAllTiers_ItemClick(Object sender, ItemClickEventArgs e)
        {
            //set Clipboard data
            CopySelectedCellsToClipboard(CopyMode.AllRows);
        }

        private void menuItemCopySelectedCells_ItemClick(Object sender, ItemClickEventArgs e)
        {
            //set Clipboard data
            CopySelectedCellsToClipboard(CopyMode.SelectedCells);
        }

        private void menuItemCopySelectedTiers_ItemClick(Object sender, ItemClickEventArgs e)
        {
            //set Clipboard data
            CopySelectedCellsToClipboard(CopyMode.SelectedRows);
        }

        private void panelContainer_Resize(Object sender, EventArgs e)
        {
            //Response for user-control resize visiable area.
            if (panelMain.Width > Width)
            {
                Width = panelMain.Width;
            }
            
            if (panelMain.Width > panelContainer.Width)
            {
                panelContainer.Width = panelMain.Width;
            }
            
            if (panelContainer.Width > Width)
            {
                Width = panelContainer.Width;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit Dispose call,
            // not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
