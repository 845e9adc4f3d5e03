/*
 * Keeps the grid's in-place editor, selection, highlight and painting in step as the user moves
 * around the cell matrix. InitializeGridTextBox creates one shared GridTextBox, lets
 * SetGridTextBoxSpecialized set it up for the cell's editor kind, and lays it over the selected
 * region using the bound column and row field geometry. MoveSelectedRegion steps the selection one
 * field per arrow key and snaps it to any cell found there. It then syncs the hot, mouse-down and
 * selected regions and raises the header and selection events. RefreshCellMatrix and
 * RefreshRegionWithRedraw mark the cached bitmap dirty, RefreshBitmap redraws it in layers, and
 * the other refresh helpers only invalidate screen areas.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    #region NameSpaces

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using GarveVik.WinFormCtl.Shared;

    #endregion

    public partial class CellMatrix : GarveVik.WinFormCtl.Windows.Forms.InnerControlBase
    {
        #region Methods

        /// <summary>
        /// Prepares the shared in-place editor for the current selection: it creates the editor on
        /// first use, specializes it for cellBindedControlType, then sets its font, length limit,
        /// bounds and alignment. When serveFormulaExpression is true the text measured is
        /// selectedCell.Tag, so that mode needs a selected cell.
        /// </summary>
        private void InitializeGridTextBox(CellBindedControlType cellBindedControlType, bool serveFormulaExpression)
        {
            // The editor is created and wired to its handlers only on first use. Later calls reuse
            // the same instance, so each handler is attached once.
            if (gridTextBox == null)
            {
                gridTextBox = new GridTextBox();
                gridTextBox.Leave += new EventHandler(GridTextBox_Leave);
                gridTextBox.KeyDown += new KeyEventHandler(GridTextBox_KeyDown);
                gridTextBox.ButtonClick += new EventHandler(GridTextBox_ButtonClick);
                gridTextBox.TextChanged += new EventHandler(GridTextBox_TextChanged);
                gridTextBox.SelectedItemChanged += new EventHandler<ViewEventArgs>(GridTextBox_SelectedItemChanged);
                // Adding it to Controls makes it a child of the matrix, so the SetBounds call
                // below works in matrix client coordinates.
                this.Controls.Add(gridTextBox);
            }
            
            // Specialization runs before the bounds are computed, because the BorderStyle it sets
            // decides whether the inset padding further down is applied.
            this.SetGridTextBoxSpecialized(cellBindedControlType);

            if (selectedCell != null)
            {
                // A selected cell's own font face, size and style take priority. With no cell, the
                // control's font is used.
                gridTextBox.Font = new Font(selectedCell.Format.FontFace, selectedCell.Format.FontSize, selectedCell.Format.FontStyle);
            }
            else
            {
                gridTextBox.Font = this.Font;
            }

            if (selectedCell != null)
            {
                gridTextBox.MaxLength = selectedCell.TextMaxLength;
            }

            // With no selected cell the previous text is cleared, so an empty region opens with an
            // empty editor. With a cell, the current text is kept here.
            if (selectedCell == null)
            {
                gridTextBox.Clear();
            }

            // textWidth only decides the editor width in the no-cell case below. It is the larger
            // of the measured text width and the width of the selected column span.
            int textWidth = 0;

            if (serveFormulaExpression)
            {
                textWidth = (int)Fundamental.MeasureTextWidth(selectedCell.Tag.ToString(), this.CreateGraphics(), this.Font);
            }
            else
            {
                if (selectedCell != null && !string.IsNullOrEmpty(selectedCell.Text))
                {
                    textWidth = (int)Fundamental.MeasureTextWidth(selectedCell.Text, this.CreateGraphics(), this.Font);
                }
                else
                {
                    textWidth = (int)Fundamental.MeasureTextWidth(gridTextBox.Text, this.CreateGraphics(), this.Font);
                }
            }

            // Example: text measuring 40 over a selected span whose columns measure 120 gives
            // textWidth 120, so a no-cell editor is never narrower than the region.
            textWidth = Math.Max(textWidth, (int)bindedColumn.Fields.FieldWidth(selectedRegionTopLeftColumnIndex, selectedRegionBottomRightColumnIndex));

            // set gridTextBox bounds
            int left, width, top, height;
            if (selectedCell != null)
            {
                // For Advanced cells the left part of the cell is a caption area. The editor
                // starts DataBindCaptionWidthPercentage of the cell's width in and takes the
                // remaining share. Example: a 200-wide cell with percentage 0.3 places the editor
                // 60 right of the region's left edge and makes it 140 wide.
                if (selectedCell.Type == CellType.Advanced)
                {
                    left = (int)bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex,selectedRegionTopLeftColumnIndex)
                        + (int)(bindedColumn.Fields.FieldWidth(selectedCell.Range.LeftColumnIndex, selectedCell.Range.RightColumnIndex)
                        * (float)selectedCell.DataBindCaptionWidthPercentage);
                    width = (int)(bindedColumn.Fields.FieldWidth(selectedCell.Range.LeftColumnIndex, selectedCell.Range.RightColumnIndex)
                        * (1 - (float)selectedCell.DataBindCaptionWidthPercentage));
                    top = (int)(bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, selectedRegionTopLeftRowIndex));
                    height = (int)(bindedRow.Fields.FieldHeight(selectedCell.Range.TopRowIndex, selectedCell.Range.BottomRowIndex));
                }
                else
                {
                    // Left and top are measured with the leftmost and topmost visible fields as
                    // the start, so the editor follows the scrolled position. Width and height
                    // cover the cell's whole range, not just the selected region.
                    left = (int)bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex,selectedRegionTopLeftColumnIndex);
                    width = (int)bindedColumn.Fields.FieldWidth(selectedCell.Range.LeftColumnIndex, selectedCell.Range.RightColumnIndex);
                    top = (int)bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex,selectedRegionTopLeftRowIndex);
                    height = (int)bindedRow.Fields.FieldHeight(selectedCell.Range.TopRowIndex, selectedCell.Range.BottomRowIndex);
                }
            }
            else
            {
                // Without a cell the height spans the whole selected row range, while the width
                // comes from textWidth rather than from the column span alone.
                left = (int)bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex, selectedRegionTopLeftColumnIndex);
                width = textWidth;
                top = (int)bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, selectedRegionTopLeftRowIndex);
                height = (int)bindedRow.Fields.FieldHeight(selectedRegionTopLeftRowIndex, selectedRegionBottomRightRowIndex);
            }

            // A borderless editor is inset 3 from the left and 4 from the top, and shrunk by 4 in
            // width and 6 in height, so it sits inside the grid lines. Example: bounds (100, 50,
            // 120, 30) become (103, 54, 116, 24).
            if (gridTextBox.BorderStyle == BorderStyle.None)
            {
                left += 3;
                width -= 4;
                top += 4;
                height -= 6;
            }
            gridTextBox.SetBounds(left, top, width, height);

            // Formula editing always shows left-aligned text and skips the cell's alignment
            // mapping.
            if (serveFormulaExpression)
            {
                gridTextBox.TextAlign = HorizontalAlignment.Left;
                return;
            }

            // alignment
            if (selectedCell != null)
            {
                // Near maps to Left, Center to Center and Far to Right.
                switch (selectedCell.Format.HAlign)
                {
                    case StringAlignment.Center:
                        gridTextBox.TextAlign = HorizontalAlignment.Center;
                        break;
                    case StringAlignment.Far:
                        gridTextBox.TextAlign = HorizontalAlignment.Right;
                        break;
                    case StringAlignment.Near:
                        gridTextBox.TextAlign = HorizontalAlignment.Left;
                        break;
                }
            }
            else
            {
                // With no cell, the alignment of selectedCellStyle is used when it is set.
                // Otherwise the editor keeps the alignment left from its previous use.
                if (selectedCellStyle != null)
                {
                    switch (selectedCellStyle.Format.HAlign)
                    {
                        case StringAlignment.Center:
                            gridTextBox.TextAlign = HorizontalAlignment.Center;
                            break;
                        case StringAlignment.Far:
                            gridTextBox.TextAlign = HorizontalAlignment.Right;
                            break;
                        case StringAlignment.Near:
                            gridTextBox.TextAlign = HorizontalAlignment.Left;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Configures the shared editor for one editor kind. Kinds not matched here leave the
        /// settings from the editor's previous use in place. The NumericTextBox and
        /// DropButtonTextBox branches read selectedCell, so they need a selected cell.
        /// </summary>
        private void SetGridTextBoxSpecialized(CellBindedControlType cellBindedControlType)
        {
            if (cellBindedControlType == CellBindedControlType.TextBox)
            {
                gridTextBox.BorderStyle = BorderStyle.None;
                gridTextBox.Numeric = false;
                gridTextBox.Style = GridTextBoxStyle.Normal;
                gridTextBox.Filter = string.Empty;
                gridTextBox.FilterHeader = string.Empty;
            }

            if (cellBindedControlType == CellBindedControlType.NumericTextBox)
            {
                gridTextBox.BorderStyle = BorderStyle.None;
                gridTextBox.Numeric = true;
                gridTextBox.Style = GridTextBoxStyle.Normal;
                // Integer data gets integer entry, and any other data type gets decimal entry.
                if (selectedCell.DataType == ControlDataType.Integer)
                {
                    gridTextBox.NumericType = NumericType.Integer;
                }
                else
                {
                    gridTextBox.NumericType = NumericType.Decimal;
                }
                gridTextBox.Filter = string.Empty;
                gridTextBox.FilterHeader = string.Empty;
            }

            // The drop-down editor's header collections are cleared and rebuilt from the cell each
            // time, so headers configured for a previously edited cell do not carry over.
            if (cellBindedControlType == CellBindedControlType.DropButtonTextBox)
            {
                gridTextBox.BorderStyle = BorderStyle.None;
                gridTextBox.MaxDropDownItems = selectedCell.MaxDropDownItems;
                gridTextBox.Style = GridTextBoxStyle.ShowButtonWhenFocused;
                gridTextBox.Numeric = false;
                gridTextBox.Style = selectedCell.DataBindControlGridTextBoxStyle;
                gridTextBox.GridFixedColumnHeaders.Clear();
                gridTextBox.GridDynamicColumnHeaders.Clear();
                gridTextBox.GridIndexColumnHeaderFields.Clear();
                gridTextBox.GridTreeColumnHeaderFields.Clear();

                for (int j = 0; j < selectedCell.DataBindControlGridTextBoxGridIndexColumnHeaderFields.Count; j++)
                {
                    gridTextBox.GridIndexColumnHeaderFields.Add(selectedCell.DataBindControlGridTextBoxGridIndexColumnHeaderFields[j]);
                }

                for (int j = 0; j < selectedCell.DataBindControlGridTextBoxGridTreeColumnHeaderFields.Count; j++)
                {
                    gridTextBox.GridTreeColumnHeaderFields.Add(selectedCell.DataBindControlGridTextBoxGridTreeColumnHeaderFields[j]);
                }
                
                // Each fixed header is added, and then its Fields are added through
                // gridTextBox.GridFixedColumnHeaders[k]. This indexing relies on the collection
                // having been cleared above, so the k-th header added sits at index k.
                for (int k = 0; k < selectedCell.DataBindControlGridTextBoxGridFixedColumnHeaders.Count; k++)
                {
                    gridTextBox.GridFixedColumnHeaders.Add(selectedCell.DataBindControlGridTextBoxGridFixedColumnHeaders[k]);
                    for (int j = 0; j < selectedCell.DataBindControlGridTextBoxGridFixedColumnHeaders[k].Fields.Count; j++)
                    {
                        gridTextBox.GridFixedColumnHeaders[k].Fields.Add(selectedCell.DataBindControlGridTextBoxGridFixedColumnHeaders[k].Fields[j]);
                    }
                }

                // Same rebuild as the fixed headers, for the dynamic column headers. It relies on
                // the same cleared-collection indexing.
                for (int k = 0; k < selectedCell.DataBindControlGridTextBoxGridDynamicColumnHeaders.Count; k++)
                {
                    gridTextBox.GridDynamicColumnHeaders.Add(selectedCell.DataBindControlGridTextBoxGridDynamicColumnHeaders[k]);
                    for (int j = 0; j < selectedCell.DataBindControlGridTextBoxGridDynamicColumnHeaders[k].Fields.Count; j++)
                    {
                        gridTextBox.GridDynamicColumnHeaders[k].Fields.Add(selectedCell.DataBindControlGridTextBoxGridDynamicColumnHeaders[k].Fields[j]);
                    }
                }
                // Items are loaded after the headers are in place, with the cell's current item
                // passed as the selection.
                gridTextBox.LoadNodes(selectedCell.DataBindControlGridTextBoxItemsAll, selectedCell.SelectedDataBindControlGridTextBoxItem);
                gridTextBox.Filter = string.Empty;
                gridTextBox.FilterHeader = selectedCell.FilterHeader;
                gridTextBox.DropDownGridWidth = selectedCell.DataBindControlGridTextBoxDropDownGridWidth;

                // The cell keeps a reference to the editor as its bound control.
                selectedCell.DataBindControl = gridTextBox;
            }
        }

        #region regions and rectangles helpers

        /// <summary>
        /// Hit test with inclusive edges, so a point on the right or bottom edge counts as inside.
        /// Example: a rectangle at X 10 with width 20 accepts e.X from 10 through 30.
        /// </summary>
        private static bool MouseEnterRectangle(RectangleF rec, MouseEventArgs e)
        {
            if (e.X >= rec.X && e.X <= rec.X + rec.Width
                && e.Y >= rec.Y && e.Y <= rec.Y + rec.Height)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true only for points inside outerRect but outside innerRect, that is, on the
        /// frame between them. Both tests include the edges, so a point lying on the inner
        /// rectangle's edge returns false.
        /// </summary>
        private static bool MouseEnterRegion(RectangleF outerRect, RectangleF innerRect, MouseEventArgs e)
        {
            if (e.X >= outerRect.X && e.X <= outerRect.X + outerRect.Width
                && e.Y >= outerRect.Y && e.Y <= outerRect.Y + outerRect.Height)
            {
                if (!(e.X >= innerRect.X && e.X <= innerRect.X + innerRect.Width
                    && e.Y >= innerRect.Y && e.Y <= innerRect.Y + innerRect.Height))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region set, get & move selected region

        /// <summary>
        /// Moves the selection one field in the arrow direction and snaps it to a cell covering the
        /// new position, then resyncs every region and raises events. With CellArrowKey.None
        /// nothing moves and no validation runs, but the region sync, repaint and events still
        /// happen for the current selection.
        /// </summary>
        private void MoveSelectedRegion(CellArrowKey direction)
        {
            if (direction != CellArrowKey.None // if the last mouse event is mouse down, "direction" is CellArrowKey.None ;
                && !ValidateBeforeSelectedCellChange()) //do not move up, down, left or right if the validation failed 
            {
                // A failed validation leaves the selection and every region unchanged and raises
                // no events.
                return;
            }
            #region record the previous

            // The old region is saved so it can be invalidated after the indexes change. With no
            // selected cell, the saved values from an earlier move stay as they were.
            if (selectedCell != null)
            {
                previousSelectedCell = selectedCell;
                previousSelectedRegionTopLeftColumnIndex = selectedRegionTopLeftColumnIndex;
                previousSelectedRegionTopLeftRowIndex = selectedRegionTopLeftRowIndex;
                previousSelectedRegionBottomRightColumnIndex = selectedRegionBottomRightColumnIndex;
                previousSelectedRegionBottomRightRowIndex = selectedRegionBottomRightRowIndex;
            }

            #endregion

            Cell temperarySelectedCell;

            #region move the selected region

            //Move left
            if (direction == CellArrowKey.Left)
            {
                // Moving left collapses the selection to the single field left of its left edge,
                // on the remembered row previousSelectedRowFieldIndex. Example: a cell spanning
                // columns 3 to 5 moved left selects column 2 on the remembered row.
                if (selectedRegionTopLeftColumnIndex > 0)
                {
                    selectedRegionBottomRightColumnIndex = selectedRegionTopLeftColumnIndex - 1;
                    selectedRegionTopLeftColumnIndex = selectedRegionBottomRightColumnIndex;
                    selectedRegionTopLeftRowIndex = previousSelectedRowFieldIndex;
                    selectedRegionBottomRightRowIndex = previousSelectedRowFieldIndex;

                    // Invalidates the old selection's area so its highlight is erased on the next
                    // paint.
                    RefreshRegion(previousSelectedRegionTopLeftColumnIndex, previousSelectedRegionBottomRightColumnIndex,
                        previousSelectedRegionTopLeftRowIndex, previousSelectedRegionBottomRightRowIndex);

                    // If a cell covers the new field, the selection grows to that cell's full
                    // range before the hot region is set. Otherwise the single field stays
                    // selected and selectedCell becomes null.
                    temperarySelectedCell = GetCellInSelectedRegion();

                    if (temperarySelectedCell == null)
                    {
                        this.SetHotRegion(selectedRegionTopLeftColumnIndex, selectedRegionTopLeftRowIndex,
                             selectedRegionBottomRightColumnIndex, selectedRegionBottomRightRowIndex);

                        this.GenerateMiscRegion();

                        selectedCell = null;
                    }
                    else
                    {
                        this.SetSelectedRegionEqualToCell(temperarySelectedCell);

                        this.SetHotRegion(this.selectedRegionTopLeftColumnIndex, this.selectedRegionTopLeftRowIndex,
                         this.selectedRegionBottomRightColumnIndex, this.selectedRegionBottomRightRowIndex);

                        this.GenerateMiscRegion();

                        selectedCell = temperarySelectedCell;
                    }
                }
                // Up and Down moves reuse this remembered column, so a vertical move after a
                // horizontal one stays in this column.
                previousSelectedColumnFieldIndex = selectedRegionBottomRightColumnIndex;
            }

            //Move Right
            else if (direction == CellArrowKey.Right)
            {
                // Right moves stop at the last column field. The new column is one past the
                // current right edge, so a merged cell is stepped over as a whole.
                if (selectedRegionBottomRightColumnIndex < bindedColumn.Fields.Count - 1)
                {
                    selectedRegionTopLeftColumnIndex = selectedRegionBottomRightColumnIndex + 1;
                    selectedRegionBottomRightColumnIndex = selectedRegionTopLeftColumnIndex;
                    selectedRegionTopLeftRowIndex = previousSelectedRowFieldIndex;
                    selectedRegionBottomRightRowIndex = previousSelectedRowFieldIndex;
                    RefreshRegion(previousSelectedRegionTopLeftColumnIndex, previousSelectedRegionBottomRightColumnIndex,
                        previousSelectedRegionTopLeftRowIndex, previousSelectedRegionBottomRightRowIndex);

                    temperarySelectedCell = GetCellInSelectedRegion();

                    if (temperarySelectedCell == null)
                    {
                        this.SetHotRegion(selectedRegionTopLeftColumnIndex, selectedRegionTopLeftRowIndex,
                             selectedRegionBottomRightColumnIndex, selectedRegionBottomRightRowIndex);

                        this.GenerateMiscRegion();


                        selectedCell = null;
                    }
                    else
                    {
                        this.SetSelectedRegionEqualToCell(temperarySelectedCell);

                        this.SetHotRegion(this.selectedRegionTopLeftColumnIndex, this.selectedRegionTopLeftRowIndex,
                         this.selectedRegionBottomRightColumnIndex, this.selectedRegionBottomRightRowIndex);

                        this.GenerateMiscRegion();

                        selectedCell = temperarySelectedCell;
                    }
                    // For Right the remembered column is the left edge of the new selection, which
                    // is the field just entered.
                    previousSelectedColumnFieldIndex = selectedRegionTopLeftColumnIndex;
                }
            }

            //Move Down
            else if (direction == CellArrowKey.Down)
            {
                // Down uses the remembered column, not the current left edge, so vertical moves
                // through a wide merged cell come back to the column they started in. Example:
                // entering a cell spanning columns 2 to 4 from column 3, then moving down past it,
                // lands on column 3.
                if (selectedRegionBottomRightRowIndex < bindedRow.Fields.Count - 1)
                {
                    selectedRegionTopLeftColumnIndex = previousSelectedColumnFieldIndex;
                    selectedRegionBottomRightColumnIndex = previousSelectedColumnFieldIndex;
                    selectedRegionTopLeftRowIndex = selectedRegionBottomRightRowIndex + 1;
                    selectedRegionBottomRightRowIndex = selectedRegionTopLeftRowIndex;

                    RefreshRegion(previousSelectedRegionTopLeftColumnIndex, previousSelectedRegionBottomRightColumnIndex,
                        previousSelectedRegionTopLeftRowIndex, previousSelectedRegionBottomRightRowIndex);

                    temperarySelectedCell = GetCellInSelectedRegion();

                    if (temperarySelectedCell == null)
                    {
                        this.SetHotRegion(selectedRegionTopLeftColumnIndex, selectedRegionTopLeftRowIndex,
                             selectedRegionBottomRightColumnIndex, selectedRegionBottomRightRowIndex);

                        this.GenerateMiscRegion();

                        selectedCell = null;
                    }
                    else
                    {
                        this.SetSelectedRegionEqualToCell(temperarySelectedCell);

                        this.SetHotRegion(this.selectedRegionTopLeftColumnIndex, this.selectedRegionTopLeftRowIndex,
                         this.selectedRegionBottomRightColumnIndex, this.selectedRegionBottomRightRowIndex);

                        this.GenerateMiscRegion();

                        selectedCell = temperarySelectedCell;
                    }
                }

                // For Down the remembered row is the top of the new selection, so a following Left
                // or Right move starts from the row where the move entered.
                previousSelectedRowFieldIndex = selectedRegionTopLeftRowIndex;
            }

            //Move Up
            else if (direction == CellArrowKey.Up)
            {
                // Up moves stop at row 0. The new row is one above the current top edge, so a
                // merged cell spanning several rows is left in one step.
                if (selectedRegionTopLeftRowIndex > 0)
                {
                    selectedRegionTopLeftColumnIndex = previousSelectedColumnFieldIndex;
                    selectedRegionBottomRightColumnIndex = previousSelectedColumnFieldIndex;
                    selectedRegionBottomRightRowIndex = selectedRegionTopLeftRowIndex - 1;
                    selectedRegionTopLeftRowIndex = selectedRegionBottomRightRowIndex;

                    RefreshRegion(previousSelectedRegionTopLeftColumnIndex, previousSelectedRegionBottomRightColumnIndex,
                        previousSelectedRegionTopLeftRowIndex, previousSelectedRegionBottomRightRowIndex);

                    temperarySelectedCell = GetCellInSelectedRegion();

                    if (temperarySelectedCell == null)
                    {
                        this.SetHotRegion(selectedRegionTopLeftColumnIndex, selectedRegionTopLeftRowIndex,
                             selectedRegionBottomRightColumnIndex, selectedRegionBottomRightRowIndex);

                        this.GenerateMiscRegion();

                        selectedCell = null;
                    }
                    else
                    {
                        this.SetSelectedRegionEqualToCell(temperarySelectedCell);

                        this.SetHotRegion(this.selectedRegionTopLeftColumnIndex, this.selectedRegionTopLeftRowIndex,
                         this.selectedRegionBottomRightColumnIndex, this.selectedRegionBottomRightRowIndex);

                        this.GenerateMiscRegion();


                        selectedCell = temperarySelectedCell;
                    }
                }

                // For Up the remembered row is the bottom of the new selection, which is the row
                // adjacent to where the move came from.
                previousSelectedRowFieldIndex = selectedRegionBottomRightRowIndex;
            }

            // The beginning and ending indexes mirror the final region and feed the header events.
            // Those events pass true here, while SetSelectedRegion passes false.
            selectedBeginningColumnIndex = selectedRegionTopLeftColumnIndex;
            selectedEndingColumnIndex = selectedRegionBottomRightColumnIndex;
            selectedBeginningRowIndex = selectedRegionTopLeftRowIndex;
            selectedEndingRowIndex = selectedRegionBottomRightRowIndex;

            if (CellColumnFieldSelected != null)
            {
                CellColumnFieldSelected.Invoke(this, new ColumnHeaderEventArgs(selectedBeginningColumnIndex, selectedEndingColumnIndex, true));
            }

            if (CellRowFieldSelected != null)
            {
                CellRowFieldSelected.Invoke(this, new RowHeaderEventArgs(selectedBeginningRowIndex, selectedEndingRowIndex, true));
            }

            // The mouse-down region is aligned with the new selection, and GenerateMouseDownRegion
            // rebuilds its geometry before the selection area is invalidated.
            mouseDownRegionTopLeftColumnIndex = selectedRegionTopLeftColumnIndex;
            mouseDownRegionTopLeftRowIndex = selectedRegionTopLeftRowIndex;
            mouseDownRegionBottomRightColumnIndex = selectedRegionBottomRightColumnIndex;
            mouseDownRegionBottomRightRowIndex = selectedRegionBottomRightRowIndex;

            GenerateMouseDownRegion();

            RefreshSelectedRegion();

            #endregion

            // previousSelectedCell is passed as null here, unlike in OnSelectedCellChanged. With
            // no cell, r1C1 is SharedCommon.IndexToAlphabet of the one-based column followed by
            // the one-based row. Example: column index 2 and row index 4 give IndexToAlphabet(3)
            // followed by "5".
            if (SelectedCellChanged != null)
            {
                CellEventArgs args = new CellEventArgs();
                args.selectedCell = selectedCell;
                args.cellMatrix = this;
                args.previousSelectedCell = null;
                if (selectedCell != null)
                {
                    args.r1C1 = selectedCell.R1C1;
                }
                else
                {
                    int index = mouseDownRegionTopLeftColumnIndex + 1;
                    args.r1C1 = SharedCommon.IndexToAlphabet(index).ToString() + (mouseDownRegionTopLeftRowIndex + 1).ToString();
                }

                SelectedCellChanged.Invoke(this, args);
            }
            // SelectedRegionChanged carries no data, so handlers read the new selection from the
            // control.
            if (SelectedRegionChanged != null)
            {
                SelectedRegionChanged.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises SelectedCellChanged only when a cell is selected, passing the remembered
        /// previousSelectedCell. SelectedRegionChanged is raised whether or not a cell is selected.
        /// </summary>
        private void OnSelectedCellChanged()
        {
            if (selectedCell != null && SelectedCellChanged != null)
            {
                CellEventArgs args = new CellEventArgs();
                args.selectedCell = selectedCell;
                args.cellMatrix = this;
                args.previousSelectedCell = previousSelectedCell;
                if (selectedCell != null)
                {
                    args.r1C1 = selectedCell.R1C1;
                }
                else
                {
                    int index = selectedRegionTopLeftColumnIndex + 1;
                    args.r1C1 = SharedCommon.IndexToAlphabet(index).ToString() + (selectedRegionTopLeftRowIndex + 1).ToString();
                }

                SelectedCellChanged.Invoke(this, args);
            }
            if (SelectedRegionChanged != null)
            {
                SelectedRegionChanged.Invoke(this, EventArgs.Empty);
            }
        }
        #endregion

        #region redraw & refresh

        /// <summary>
        /// Redraws the cached bitmap only when it exists and is marked dirty, so repeated calls do
        /// nothing until a refresh marks it dirty again.
        /// </summary>
        private void RefreshBitmap()
        {
            if (bitmap == null)
            {
                return;
            }

            if (!bitmapIsDirty)
            {
                return;
            }

            //Creates a graphics object from the specified Image.
            Graphics g = Graphics.FromImage(bitmap);

            // The PaintEventArgs wraps the bitmap's Graphics, so the same drawing helpers can
            // render into the bitmap.
            PaintEventArgs pagEventArgsBitmap = new PaintEventArgs(g, new Rectangle(0, 0, bitmap.Width, bitmap.Height));

            pagEventArgsBitmap.Graphics.FillRectangle(solidBrushControl, this.ClientRectangle);

            // With both headers bound, only the area of the visible column and row fields gets the
            // window color and the rest keeps the control color. Without them the whole control
            // size gets the window color.
            if (bindedColumn != null && bindedRow != null)
            {
                pagEventArgsBitmap.Graphics.FillRectangle(solidBrushWindow, new Rectangle(0, 0, Convert.ToInt32(bindedColumn.Fields.FieldWidth(bindedColumn.LeftMostVisibleFieldIndex , bindedColumn.RightMostVisibleFieldIndex)),
                    Convert.ToInt32(bindedRow.Fields.FieldHeight(bindedRow.TopMostVisibleFieldIndex, bindedRow.BottomMostVisibleFieldIndex))));
            }
            else
            {
                pagEventArgsBitmap.Graphics.FillRectangle(solidBrushWindow, new Rectangle(0, 0, this.Width, this.Height));
            }

            // The layers go in order: cell and style backgrounds, then borders and grid lines,
            // then cell content, then style borders. Each later layer paints over the earlier
            // ones.
            this.FillCellBackColor(pagEventArgsBitmap);

            // fill Style Back Color
            this.FillCellStyleBackColor(pagEventArgsBitmap);

            this.DrawBorders(pagEventArgsBitmap); // draw edges

            // draw grid 
            this.DrawGridLine(pagEventArgsBitmap);

            // draw cell
            this.DrawCellContent(pagEventArgsBitmap);

            this.DrawCellStylesBorder(pagEventArgsBitmap);

            // The dirty flag is cleared only after every layer has been drawn.
            bitmapIsDirty = false;
        }

        /// <summary>
        /// Marks the bitmap dirty and invalidates the whole control, so the next RefreshBitmap
        /// rebuilds all layers instead of reusing the cache.
        /// </summary>
        private void RefreshCellMatrix()
        {
            bitmapIsDirty = true;
            this.Invalidate();    // paint
        }

        /// <summary>
        /// Invalidates only the screen area of a field range and leaves the bitmap flag alone, so
        /// the repaint reuses the cached bitmap. RefreshRegionWithRedraw is the variant to use when
        /// cell content changed. Any index outside its range makes the method return without
        /// invalidating.
        /// </summary>
        private void RefreshRegion(int leftColumnFieldIndex, int rightColumnFieldIndex, int topRowFieldIndex, int bottomRowFieldIndex)
        {
            if (leftColumnFieldIndex < 0 || leftColumnFieldIndex >= bindedColumn.Fields.Count)
            {
                return;
            }
            if (rightColumnFieldIndex < 0 || rightColumnFieldIndex > bindedColumn.Fields.Count)
            {
                return;
            }
            if (topRowFieldIndex < 0 || topRowFieldIndex >= bindedRow.Fields.Count)
            {
                return;
            }
            if (bottomRowFieldIndex < 0 || bottomRowFieldIndex >= bindedRow.Fields.Count)
            {
                return;
            }

            RectangleF rectToRefresh = new RectangleF();
            // X and Y are measured with the first visible field as the start, so the rectangle
            // lands in client coordinates after scrolling. Width and height cover the full field
            // range.
            rectToRefresh.X = bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex, leftColumnFieldIndex);
            rectToRefresh.Y = bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, topRowFieldIndex);
            rectToRefresh.Width = bindedColumn.Fields.FieldWidth(leftColumnFieldIndex, rightColumnFieldIndex);
            rectToRefresh.Height = bindedRow.Fields.FieldHeight(topRowFieldIndex, bottomRowFieldIndex);

            this.Invalidate(new Region(rectToRefresh));
        }

        /// <summary>
        /// Uses the same bounds checks and rectangle as RefreshRegion, but also marks the bitmap
        /// dirty, so the invalidated area is drawn from a rebuilt bitmap.
        /// </summary>
        private void RefreshRegionWithRedraw(int leftColumnFieldIndex, int rightColumnFieldIndex, int topRowFieldIndex, int bottomRowFieldIndex)
        {
            if (leftColumnFieldIndex < 0 || leftColumnFieldIndex >= bindedColumn.Fields.Count)
            {
                return;
            }
            if (rightColumnFieldIndex < 0 || rightColumnFieldIndex > bindedColumn.Fields.Count)
            {
                return;
            }
            if (topRowFieldIndex < 0 || topRowFieldIndex >= bindedRow.Fields.Count)
            {
                return;
            }
            if (bottomRowFieldIndex < 0 || bottomRowFieldIndex >= bindedRow.Fields.Count)
            {
                return;
            }

            RectangleF rectToRefresh = new RectangleF();
            rectToRefresh.X = bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex, leftColumnFieldIndex);
            rectToRefresh.Y = bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, topRowFieldIndex);
            rectToRefresh.Width = bindedColumn.Fields.FieldWidth(leftColumnFieldIndex, rightColumnFieldIndex);
            rectToRefresh.Height = bindedRow.Fields.FieldHeight(topRowFieldIndex, bottomRowFieldIndex);
            // The flag is set before Invalidate so the repaint that follows sees a dirty bitmap.
            bitmapIsDirty = true;
            this.Invalidate(new Region(rectToRefresh));
        }

        /// <summary>
        /// Invalidates selectedRectangleFInfluenced as it stands, so the region generators must
        /// have run first, as MoveSelectedRegion does.
        /// </summary>
        internal void RefreshSelectedRegion()
        {
            this.Invalidate(new Region(selectedRectangleFInfluenced));
        }

        /// <summary>
        /// Scans the selected region column by column and returns true at the first null slot in
        /// cellArray, which is indexed row first. A region whose slots all hold cells returns
        /// false.
        /// </summary>
        private bool SelectedRegionContainsEmptyCells()
        {
            for (int columnFieldIndex = selectedRegionTopLeftColumnIndex; columnFieldIndex <= selectedRegionBottomRightColumnIndex; columnFieldIndex++)
            {
                for (int rowFieldIndex = selectedRegionTopLeftRowIndex; rowFieldIndex <= selectedRegionBottomRightRowIndex; rowFieldIndex++)
                {
                    if (cellArray[rowFieldIndex][columnFieldIndex] == null)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// adjust cellMatrix size
        /// </summary>
        private void SetBindedSize()
        {
            // Height follows the bound row header and width follows the bound column header's
            // control. Each dimension is left unchanged when its source is missing.
            if (bindedRow != null)
            {
                this.Height = bindedRow.Height;
            }

            if (bindedColumn != null && bindedColumn.Control != null)
            {
                this.Width = bindedColumn.Control.Width;
            }
        }

        private void SetCellButtonState(Cell cell, ButtonState buttonState)
        {
            // Only cells bound to a Button change state. The cell's full range is redrawn through
            // the bitmap so the new pressed or normal look appears.
            if (cell != null && cell.DataBindControlType == CellBindedControlType.Button)
            {
                cell.ButtonState = buttonState;
                RefreshRegionWithRedraw(cell.Range.LeftColumnIndex, cell.Range.RightColumnIndex, cell.Range.TopRowIndex, cell.Range.BottomRowIndex);
            }
        }

        /// <summary>
        /// The old hot area is invalidated before the indexes change, and the new one after
        /// GenerateHotRegion, so both the previous and the current highlight are repainted.
        /// Out-of-range indexes leave the hot region unchanged.
        /// </summary>
        private void SetHotRegion(int topLeftColumnIndex, int topLeftRowIndex, int bottomRightColumnIndex, int bottomRightRowIndex)
        {
            if (topLeftColumnIndex >= 0 && topLeftColumnIndex < bindedColumn.Fields.Count
                && bottomRightColumnIndex >= 0 && bottomRightColumnIndex < bindedColumn.Fields.Count
                && topLeftRowIndex >= 0 && topLeftRowIndex < bindedRow.Fields.Count
                && bottomRightRowIndex >= 0 && bottomRightRowIndex < bindedRow.Fields.Count)
            {
                RectangleF rectInfluenced = GenerateHotRegionInfluenced();

                this.Invalidate(new Region(rectInfluenced));
                
                hotRegionTopLeftColumnIndex = topLeftColumnIndex;
                hotRegionTopLeftRowIndex = topLeftRowIndex;
                hotRegionBottomRightColumnIndex = bottomRightColumnIndex;
                hotRegionBottomRightRowIndex = bottomRightRowIndex;

                this.GenerateHotRegion();

                rectInfluenced = GenerateHotRegionInfluenced();

                this.Invalidate(new Region(rectInfluenced));
            }
        }

        /// <summary>
        /// Tracks which cell is under the mouse and repaints only the old and new cells' areas,
        /// each inflated by 2 on every side so their outlines are fully covered. cellArray is
        /// row-major and its width is taken from row 0.
        /// </summary>
        private void SetHighLightedCell(int columnFieldIndex, int rowFieldIndex)
        {
            if (cellArray == null)
            {
                return;
            }

            // An empty cellArray has nothing to highlight, so nothing changes.
            if (cellArray.Length == 0) //if the bindedGridView only one column and one row configured
            {
                return;
            }

            // A position outside the array clears the highlight and invalidates the area the
            // previous highlighted cell occupied.
            if (columnFieldIndex < 0 || rowFieldIndex < 0 || cellArray.Length <= rowFieldIndex || cellArray[0].Length <= columnFieldIndex)
            {
                if (highLightedCell != null)
                {
                    RectangleF rectToInvalidate = RectangleF.Inflate(GenerateMouseMoveRegion(highLightedCell), 2, 2);

                    highLightedCell = null;
                    
                    this.Invalidate(new Region(rectToInvalidate));
                }
            }

            if (cellArray.Length > rowFieldIndex && cellArray[0].Length > columnFieldIndex
                && rowFieldIndex >= 0 && columnFieldIndex >= 0)
            {
                if (rowFieldIndex >= 0 && columnFieldIndex >= 0)
                {
                    // Nothing is repainted while the mouse stays over the same slot. Moving to a
                    // different slot, even an empty one, swaps highLightedCell and invalidates
                    // both the old area and the new one.
                    if (highLightedCell != cellArray[rowFieldIndex][columnFieldIndex])
                    {
                        RectangleF rectToValidate = RectangleF.Inflate(GenerateMouseMoveRegion(highLightedCell), 2, 2);

                        highLightedCell = cellArray[rowFieldIndex][columnFieldIndex];

                        RectangleF rectToInvalidate = RectangleF.Inflate(GenerateMouseMoveRegion(highLightedCell), 2, 2);

                        this.Invalidate(new Region(rectToValidate));
                        this.Invalidate(new Region(rectToInvalidate));
                    }
                }
                else
                {
                    if (highLightedCell != null)
                    {
                        RectangleF rectToInvalidate = RectangleF.Inflate(GenerateMouseMoveRegion(highLightedCell), 2, 2);
                        highLightedCell = null;

                        this.Invalidate(new Region(rectToInvalidate));
                    }
                }
            }
        }

        /// <summary>
        /// Stretches the cell's range to the four field objects at the selected region's corners,
        /// taken from the bound column and row fields.
        /// </summary>
        private void SetMergedCellRegionEqualToSelectedRegion(Cell cell)
        {
            cell.Range.SetCellRange(bindedColumn.Fields[selectedRegionTopLeftColumnIndex], bindedColumn.Fields[selectedRegionBottomRightColumnIndex]
                , bindedRow.Fields[selectedRegionTopLeftRowIndex], bindedRow.Fields[selectedRegionBottomRightRowIndex]);
        }

        /// <summary>
        /// Stores the mouse-down corners only when all four indexes fall inside the bound fields.
        /// Otherwise the previous mouse-down region is kept.
        /// </summary>
        private void SetMouseDownRegion(int topLeftColumnIndex, int topLeftRowIndex, int bottomRightColumnIndex, int bottomRightRowIndex)
        {
            if (topLeftColumnIndex >= 0 && topLeftColumnIndex < bindedColumn.Fields.Count
                && bottomRightColumnIndex >= 0 && bottomRightColumnIndex < bindedColumn.Fields.Count
                && topLeftRowIndex >= 0 && topLeftRowIndex < bindedRow.Fields.Count
                && bottomRightRowIndex >= 0 && bottomRightRowIndex < bindedRow.Fields.Count)
            {
                mouseDownRegionTopLeftColumnIndex = topLeftColumnIndex;
                mouseDownRegionTopLeftRowIndex = topLeftRowIndex;
                mouseDownRegionBottomRightColumnIndex = bottomRightColumnIndex;
                mouseDownRegionBottomRightRowIndex = bottomRightRowIndex;
            }
        }

        private void SetSelectedRegion(int topLeftColumnIndex, int topLeftRowIndex, int bottomRightColumnIndex, int bottomRightRowIndex, bool ensureVisible)
        {
            // The header events that follow read the selectedBeginning and selectedEnding indexes
            // as they stand after DoSetSelectedRegion. They pass false together with the caller's
            // ensureVisible flag.
            this.DoSetSelectedRegion(topLeftColumnIndex, topLeftRowIndex, bottomRightColumnIndex, bottomRightRowIndex);

            if (CellColumnFieldSelected != null)
            {
                CellColumnFieldSelected.Invoke(this, new ColumnHeaderEventArgs(selectedBeginningColumnIndex, selectedEndingColumnIndex, false, ensureVisible));
            }

            if (CellRowFieldSelected != null)
            {
                CellRowFieldSelected.Invoke(this, new RowHeaderEventArgs(selectedBeginningRowIndex, selectedEndingRowIndex, false, ensureVisible));
            }
        }

        /// <summary>
        /// Acts only on cells that span more than one column or row, compared by field IDs. Every
        /// covered slot except the top-left one is emptied in cellArray and cellStyleArray. The
        /// styles held in those slots are removed from cellStyles, and also from
        /// temperaryCellStyles when it is given. Example: a cell over rows 1 to 2 and columns 3 to
        /// 4 clears (1,4), (2,3) and (2,4) and keeps (1,3).
        /// </summary>
        private void SplitMergedCell(Cell cell, ReadOnlyCellStyleCollection temperaryCellStyles)
        {
            if (cell.Range.LeftColumnID != cell.Range.RightColumnID || cell.Range.TopRowID != cell.Range.BottomRowID)
            {
                int columnIndex1 = cell.Range.LeftColumnIndex;
                int columnIndex2 = cell.Range.RightColumnIndex;
                int rowIndex1 = cell.Range.TopRowIndex;
                int rowIndex2 = cell.Range.BottomRowIndex;

                for (int rowIndex = rowIndex1; rowIndex <= rowIndex2; rowIndex++)
                {
                    for (int columnIndex = columnIndex1; columnIndex <= columnIndex2; columnIndex++)
                    {
                        if (rowIndex != rowIndex1 || columnIndex != columnIndex1)
                        {
                            cellArray[rowIndex][columnIndex] = null;
                            // Styles are removed from the collections before the array slot is
                            // cleared, because the lookup reads the slot.
                            if (temperaryCellStyles != null && temperaryCellStyles.Contains(cellStyleArray[rowIndex][columnIndex]))
                            {
                                temperaryCellStyles.Remove(cellStyleArray[rowIndex][columnIndex]);
                            }
                            if (cellStyles.Contains(cellStyleArray[rowIndex][columnIndex]))
                            {
                                cellStyles.Remove(cellStyleArray[rowIndex][columnIndex]);
                            }
                            cellStyleArray[rowIndex][columnIndex] = null;
                        }
                    }
                }

                // Finally the range collapses to the top-left column and row fields, so the cell
                // covers only the one slot it still occupies.
                cell.Range.SetCellRange(cell.Range.LeftColumnHeaderField, cell.Range.LeftColumnHeaderField
                    , cell.Range.TopRowHeaderField, cell.Range.TopRowHeaderField);
            }
        }
        #endregion
        #endregion
    }
}
