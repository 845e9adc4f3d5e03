/*
 * Helper routines for the cell matrix that read the per-cell style grid cellStyleArray, the
 * selected and mouse-down regions and the bound row and column field lists. Border helpers collect
 * the cells next to the selection and decide whether a vertical line shared by a run of rows looks
 * the same in every row. Hit-testing helpers map a mouse coordinate to a header field, a drop
 * index while dragging, or a side of the dragged selection rectangle. The rest merges cells into
 * one range, creates, places and hides the in-place ComboBox and DateTimePicker editors, and
 * builds the cell format dialog with its defaults.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	public partial class CellMatrix : InnerControlBase
	{
        /// <summary>
        /// Returns one summary of the vertical line at the West or East edge of column ColumnIndex
        /// across rows TopRowIndex to BottomRowIndex. Each row's line is first resolved from the
        /// two cells that touch it, then all rows are compared. The result is determinate only when
        /// every row resolves to the same presence, dash style, width and color; otherwise
        /// LineIndeterminate and HasLine are both true.
        /// </summary>
        private CellLinesCoherence GetCellVerticalLinesCoherence(PositionType LinePosition, int TopRowIndex, int BottomRowIndex, int ColumnIndex)
        {
            CellLinesCoherence result = new CellLinesCoherence();
            // Starts as indeterminate so that both early returns below only need to set HasLine.
            result.LineIndeterminate = true;
            //取值
            bool[] hasLineWest = new bool[BottomRowIndex - TopRowIndex + 1];
            bool[] hasLineEast = new bool[BottomRowIndex - TopRowIndex + 1];
            bool[] hasLine = new bool[BottomRowIndex - TopRowIndex + 1];
            DashStyle[] westStyle = new DashStyle[BottomRowIndex - TopRowIndex + 1];
            DashStyle[] eastStyle = new DashStyle[BottomRowIndex - TopRowIndex + 1];
            DashStyle[] finalStyle = new DashStyle[BottomRowIndex - TopRowIndex + 1];
            float[] widthWest = new float[BottomRowIndex - TopRowIndex + 1];
            float[] widthEast = new float[BottomRowIndex - TopRowIndex + 1];
            float[] finalWidth = new float[BottomRowIndex - TopRowIndex + 1];
            Color[] colorWest = new Color[BottomRowIndex - TopRowIndex + 1];
            Color[] colorEast = new Color[BottomRowIndex - TopRowIndex + 1];
            Color[] finalColor = new Color[BottomRowIndex - TopRowIndex + 1];
            for (int row = 0; row <= BottomRowIndex - TopRowIndex; row++)
            {
                // West edge: the line lies between column ColumnIndex-1 and ColumnIndex. At column
                // 0 there is no left neighbour, so the west slots keep their defaults and count as
                // no border.
                if (LinePosition == PositionType.West)
                {
                    if (ColumnIndex - 1 >= 0)
                    {
                        if (cellStyleArray[row + TopRowIndex][ColumnIndex - 1] != null)
                        {
                            hasLineWest[row] = cellStyleArray[row + TopRowIndex][ColumnIndex - 1].Border.HasRightBorder;
                            westStyle[row] = cellStyleArray[row + TopRowIndex][ColumnIndex - 1].Border.RightBorderDashStyle;
                            widthWest[row] = cellStyleArray[row + TopRowIndex][ColumnIndex - 1].Border.RightBorderWidth;
                            colorWest[row] = cellStyleArray[row + TopRowIndex][ColumnIndex - 1].Border.BorderColor;
                        }
                    }
                    // A null style entry contributes no border, so only the other side can supply
                    // the line for that row.
                    if (cellStyleArray[row + TopRowIndex][ColumnIndex] != null)
                    {
                        hasLineEast[row] = cellStyleArray[row + TopRowIndex][ColumnIndex].Border.HasLeftBorder;
                        eastStyle[row] = cellStyleArray[row + TopRowIndex][ColumnIndex].Border.LeftBorderDashStyle;
                        widthEast[row] = cellStyleArray[row + TopRowIndex][ColumnIndex].Border.LeftBorderWidth;
                        colorEast[row] = cellStyleArray[row + TopRowIndex][ColumnIndex].Border.BorderColor;
                    }
                }
                // East edge: the line lies between ColumnIndex and ColumnIndex+1, and
                // cellStyleArray[0].Length serves as the column count, so the last column has no
                // right neighbour.
                if (LinePosition == PositionType.East)
                {
                    if (cellStyleArray[row + TopRowIndex][ColumnIndex] != null)
                    {
                        hasLineWest[row] = cellStyleArray[row + TopRowIndex][ColumnIndex].Border.HasRightBorder;
                        westStyle[row] = cellStyleArray[row + TopRowIndex][ColumnIndex].Border.RightBorderDashStyle;
                        widthWest[row] = cellStyleArray[row + TopRowIndex][ColumnIndex].Border.RightBorderWidth;
                        colorWest[row] = cellStyleArray[row + TopRowIndex][ColumnIndex].Border.BorderColor;
                    }
                    if ((ColumnIndex + 1) < cellStyleArray[0].Length)
                    {
                        if (cellStyleArray[row + TopRowIndex][ColumnIndex + 1] != null)
                        {
                            hasLineEast[row] = cellStyleArray[row + TopRowIndex][ColumnIndex + 1].Border.HasLeftBorder;
                            eastStyle[row] = cellStyleArray[row + TopRowIndex][ColumnIndex + 1].Border.LeftBorderDashStyle;
                            widthEast[row] = cellStyleArray[row + TopRowIndex][ColumnIndex + 1].Border.LeftBorderWidth;
                            colorEast[row] = cellStyleArray[row + TopRowIndex][ColumnIndex + 1].Border.BorderColor;
                        }
                    }
                }
                // Both cells draw the line: they must agree on dash style and color, but a width
                // difference is allowed and the thicker one wins. Example: right border Solid,
                // red, 1 and left border Solid, red, 2 resolve to Solid, red, width 2.
                if (hasLineWest[row] && hasLineEast[row])
                {
                    // Any disagreement ends the scan at once, and later rows are not examined.
                    if (westStyle[row] != eastStyle[row] || colorWest[row] != colorEast[row])
                    {
                        result.LineIndeterminate = true;
                        result.HasLine = true;
                        return result;
                    }
                    hasLine[row] = true;
                    finalStyle[row] = eastStyle[row];
                    finalColor[row] = colorEast[row];
                    finalWidth[row] = Math.Max(widthEast[row], widthWest[row]);
                }
                // Exactly one side draws the line, so that side's style, width and color are taken
                // as they are.
                if (hasLineWest[row] != hasLineEast[row])
                {
                    hasLine[row] = true;
                    if (hasLineWest[row])
                    {
                        finalStyle[row] = westStyle[row];
                        finalWidth[row] = widthWest[row];
                        finalColor[row] = colorWest[row];
                    }
                    if (hasLineEast[row])
                    {
                        finalStyle[row] = eastStyle[row];
                        finalWidth[row] = widthEast[row];
                        finalColor[row] = colorEast[row];
                    }
                }
            }
            // Every row is compared with row 0. Rows without a line keep default style, width and
            // color, so two line-less rows compare equal, while a line-less row next to a drawn
            // one is indeterminate.
            for (int row = 1; row <= BottomRowIndex - TopRowIndex; row++)
            {
                if (hasLine[row] != hasLine[0] || finalStyle[row] != finalStyle[0] || finalWidth[row] != finalWidth[0] || finalColor[row] != finalColor[0])
                {
                    result.LineIndeterminate = true;
                    result.HasLine = true;
                    return result;
                }
            }
            // All rows agree, so row 0's values describe the whole run.
            result.LineIndeterminate = false;
            result.HasLine = hasLine[0];
            result.LineColor = finalColor[0];
            result.LineDashStyle = finalStyle[0];
            result.LineWidth = finalWidth[0];
            return result;
        }

        /// <summary>
        /// Returns the first non-null cell style inside the mouse-down region, or null when there
        /// is no style grid, when the region's top-left row or column is outside the bound fields,
        /// or when every cell in the region is unstyled.
        /// </summary>
        private CellStyle GetCellStyleInMouseDownRegion()
        {
            if (cellStyleArray == null)
            {
                return null;
            }
            // Only the top-left corner is checked against bindedRow and bindedColumn field counts;
            // the bottom-right indices are used as they stand.
            if (mouseDownRegionTopLeftRowIndex < 0 || mouseDownRegionTopLeftRowIndex >= bindedRow.Fields.Count)
            {
                return null;
            }
            if (mouseDownRegionTopLeftColumnIndex < 0 || mouseDownRegionTopLeftColumnIndex >= bindedColumn.Fields.Count)
            {
                return null;
            }

            // Scans row by row, left to right within each row, so the topmost and then leftmost
            // styled cell wins.
            for (int i = mouseDownRegionTopLeftRowIndex; i <= mouseDownRegionBottomRightRowIndex; i++)
            {
                for (int j = mouseDownRegionTopLeftColumnIndex; j <= mouseDownRegionBottomRightColumnIndex; j++)
                {
                    if (cellStyleArray[i][j] != null)
                    {
                        return cellStyleArray[i][j];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Collects the styles of the cells just right of the selected region, one per selected
        /// row, so their left borders can be read together with the region's east edge.
        /// </summary>
        private ReadOnlyCellStyleCollection GetCellStylesEastBorderOnSelectedRegion()
        {
            ReadOnlyCellStyleCollection eastCells = new ReadOnlyCellStyleCollection();
            for (int i = selectedRegionTopLeftRowIndex; i <= selectedRegionBottomRightRowIndex; i++)
            {
                // When the region reaches the last column there is no east neighbour and the
                // collection stays empty; null entries are also skipped, so the count can be below
                // the row count.
                if (selectedRegionBottomRightColumnIndex + 1 < cellStyleArray[0].Length)
                {
                    if (cellStyleArray[i][selectedRegionBottomRightColumnIndex + 1] != null)
                    {
                        eastCells.Add(cellStyleArray[i][selectedRegionBottomRightColumnIndex + 1]);
                    }
                }
            }
            return eastCells;
        }

        /// <summary>
        /// Mirror of the east helper: styles of the cells just left of the selected region, empty
        /// when the region starts at column 0.
        /// </summary>
        private ReadOnlyCellStyleCollection GetCellStylesWestBorderOnSelectedRegion()
        {
            ReadOnlyCellStyleCollection westCells = new ReadOnlyCellStyleCollection();
            for (int i = selectedRegionTopLeftRowIndex; i <= selectedRegionBottomRightRowIndex; i++)
            {
                if (selectedRegionTopLeftColumnIndex - 1 >= 0)
                {
                    if (cellStyleArray[i][selectedRegionTopLeftColumnIndex - 1] != null)
                    {
                        westCells.Add(cellStyleArray[i][selectedRegionTopLeftColumnIndex - 1]);
                    }
                }
            }
            return westCells;
        }

        /// <summary>
        /// Styles of the cells in the row just above the selected region, one per selected column,
        /// empty when the region starts at row 0.
        /// </summary>
        private ReadOnlyCellStyleCollection GetCellStylesNorthBorderOnSelectedRegion()
        {
            ReadOnlyCellStyleCollection northCells = new ReadOnlyCellStyleCollection();
            for (int i = selectedRegionTopLeftColumnIndex; i <= selectedRegionBottomRightColumnIndex; i++)
            {
                if (selectedRegionTopLeftRowIndex - 1 >= 0)
                {
                    if (cellStyleArray[selectedRegionTopLeftRowIndex - 1][i] != null)
                    {
                        northCells.Add(cellStyleArray[selectedRegionTopLeftRowIndex - 1][i]);
                    }
                }
            }
            return northCells;
        }

        /// <summary>
        /// Styles of the cells in the row just below the selected region, one per selected column.
        /// </summary>
        private ReadOnlyCellStyleCollection GetCellStylesSouthBorderOnSelectedRegion()
        {
            ReadOnlyCellStyleCollection southCells = new ReadOnlyCellStyleCollection();
            for (int i = selectedRegionTopLeftColumnIndex; i <= selectedRegionBottomRightColumnIndex; i++)
            {
                // cellStyleArray.Length is used as the row count, so a region touching the last
                // row yields an empty collection.
                if (selectedRegionBottomRightRowIndex + 1 < cellStyleArray.Length)
                {
                    if (cellStyleArray[selectedRegionBottomRightRowIndex + 1][i] != null)
                    {
                        southCells.Add(cellStyleArray[selectedRegionBottomRightRowIndex + 1][i]);
                    }
                }
            }
            return southCells;
        }

        /// <summary>
        /// Maps a horizontal coordinate to a column drop index by splitting the fields at their
        /// midpoints. Example, with FieldLeft giving 0 and 100 for widths 100 and 80: x=30 gives 0;
        /// x=120 falls in [50,140) and gives 1, or 0 when reversed; x=150 is past the last midpoint
        /// and gives 1.
        /// </summary>
        private int GetDraggingColumnIndex(float x, bool reversed)
        {
            if (bindedColumn != null)
            {
                for (int i = 0; i < bindedColumn.Fields.Count; i++)
                {
                    if (i == 0)
                    {
                        // The first field only claims its own left half, starting at the left edge
                        // FieldLeft reports for it.
                        if (x >= bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex, 0) && x < bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex, 0) + bindedColumn.Fields[0].Width / 2f)
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        // From the previous field's midpoint up to this field's midpoint; reversed
                        // picks the field before the gap instead of the one after it.
                        if (x >= bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex, i) - bindedColumn.Fields[i - 1].Width / 2f && x < bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex, i) + bindedColumn.Fields[i].Width / 2f)
                        {
                            if (reversed)
                            {
                                return i - 1;
                            }
                            else
                            {
                                return i;
                            }
                        }
                        else if (x >= bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex, i) + bindedColumn.Fields[i].Width / 2f && i == bindedColumn.Fields.Count - 1)
                        {
                            // Past the midpoint of the last field, the drop goes to the last
                            // index.
                            return i;
                        }
                    }
                }
            }
            // Nothing matched, for example no column binding or x left of the first field, so 0 is
            // returned.
            return 0;
        }

        /// <summary>
        /// Row counterpart of GetDraggingColumnIndex, using FieldTop and field heights in place of
        /// FieldLeft and widths, with the same midpoint bands and reversed rule.
        /// </summary>
        private int GetDraggingRowIndex(float y, bool reversed)
        {
            if (bindedRow != null)
            {
                for (int i = 0; i < bindedRow.Fields.Count; i++)
                {
                    if (i == 0)
                    {
                        if (y >= bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, 0) && y < bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, 0) + bindedRow.Fields[0].Height / 2f)
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        if (y >= bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, i) - bindedRow.Fields[i - 1].Height / 2f && y < bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, i) + bindedRow.Fields[i].Height / 2f)
                        {
                            if (reversed)
                            {
                                return i - 1;
                            }
                            else
                            {
                                return i;
                            }
                        }
                        else if (y >= bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, i) + bindedRow.Fields[i].Height / 2f && i == bindedRow.Fields.Count - 1)
                        {
                            // Below the midpoint of the last row, the drop goes to the last index.
                            return i;
                        }
                    }
                }
            }
            // Same fallback as for columns: no row binding, or y above the first row, gives 0.
            return 0;
        }
        /// <summary>
        /// Classifies the mouse against selectedRectangleFDragInfluenced as east, north, south or
        /// west of it, or within it. The sides are tried in that order and the first answer other
        /// than Indeterminate is returned.
        /// </summary>
        private CellMouseMovePosition GetMouseMovePosition(MouseEventArgs e)
        {
            // The four corners are derived from X, Y, Width and Height and shared by the side
            // tests.
            PointF ptTopLeft = new PointF(selectedRectangleFDragInfluenced.X, selectedRectangleFDragInfluenced.Y);
            PointF ptTopRight = new PointF(selectedRectangleFDragInfluenced.X + selectedRectangleFDragInfluenced.Width, selectedRectangleFDragInfluenced.Y);
            PointF ptBottomLeft = new PointF(selectedRectangleFDragInfluenced.X, selectedRectangleFDragInfluenced.Y + selectedRectangleFDragInfluenced.Height);
            PointF ptBottomRight = new PointF(selectedRectangleFDragInfluenced.X + selectedRectangleFDragInfluenced.Width, selectedRectangleFDragInfluenced.Y + selectedRectangleFDragInfluenced.Height);

            CellMouseMovePosition mouseMovePositionEast = GetMouseMovePositionEastOfSelectedRegion(e, ptTopRight, ptBottomRight);
            if (mouseMovePositionEast != CellMouseMovePosition.Indeterminate)
            {
                return mouseMovePositionEast;
            }

            CellMouseMovePosition mouseMovePositionNorth = GetMouseMovePositionNorthOfSelectedRegion(e, ptTopLeft, ptTopRight);
            if (mouseMovePositionNorth != CellMouseMovePosition.Indeterminate)
            {
                return mouseMovePositionNorth;
            }

            CellMouseMovePosition mouseMovePositionSouth = GetMouseMovePositionSouthOfSelectedRegion(e, ptBottomLeft, ptBottomRight);
            if (mouseMovePositionSouth != CellMouseMovePosition.Indeterminate)
            {
                return mouseMovePositionSouth;
            }

            CellMouseMovePosition mouseMovePositionWest = GetMouseMovePositionWestOfSelectedRegion(e, ptTopLeft, ptBottomLeft);
            if (mouseMovePositionWest != CellMouseMovePosition.Indeterminate)
            {
                return mouseMovePositionWest;
            }

            // No side matched: the point is inside the rectangle or exactly on one of its edges.
            return CellMouseMovePosition.WithinSelectedRegionDragInfluenced;
        }

        /// <summary>
        /// East covers the band right of the rectangle plus the two corner areas beyond its right
        /// edge where the horizontal distance strictly exceeds the vertical one. Example, top-right
        /// at (100,50): mouse (110,45) gives dx 10 &gt; dy 5, so east; mouse (105,40) gives dx 5
        /// &lt; dy 10, so not east.
        /// </summary>
        private static CellMouseMovePosition GetMouseMovePositionEastOfSelectedRegion(MouseEventArgs e, PointF ptTopRight, PointF ptBottomRight)
        {
            if ((e.X > ptTopRight.X && e.Y >= ptTopRight.Y && e.Y <= ptBottomRight.Y)
                || (e.X > ptTopRight.X && e.Y < ptTopRight.Y && Math.Abs(e.Y - ptTopRight.Y) < Math.Abs(e.X - ptTopRight.X))
                || (e.X > ptTopRight.X && e.Y > ptBottomRight.Y && Math.Abs(e.Y - ptBottomRight.Y) < Math.Abs(e.X - ptBottomRight.X)))
            {
                return CellMouseMovePosition.EastOfSelectedRegionDragInfluenced;
            }
            return CellMouseMovePosition.Indeterminate;
        }

        /// <summary>
        /// North covers the band above the rectangle plus the corner areas where the vertical
        /// distance is at least the horizontal one, so an exact diagonal tie counts as north and
        /// never as east or west.
        /// </summary>
        private static CellMouseMovePosition GetMouseMovePositionNorthOfSelectedRegion(MouseEventArgs e, PointF ptTopLeft, PointF ptTopRight)
        {
            if ((e.Y < ptTopLeft.Y && e.X >= ptTopLeft.X && e.X <= ptTopRight.X)
                || (e.Y < ptTopLeft.Y && e.X < ptTopLeft.X && Math.Abs(e.Y - ptTopLeft.Y) >= Math.Abs(e.X - ptTopLeft.X))
                || (e.Y < ptTopLeft.Y && e.X > ptTopRight.X && Math.Abs(e.Y - ptTopRight.Y) >= Math.Abs(e.X - ptTopRight.X)))
            {
                return CellMouseMovePosition.NorthOfSelectedRegionDragInfluenced;
            }
            return CellMouseMovePosition.Indeterminate;
        }

        /// <summary>
        /// South mirrors north below the bottom edge, and diagonal ties in the lower corners also
        /// go to south.
        /// </summary>
        private static CellMouseMovePosition GetMouseMovePositionSouthOfSelectedRegion(MouseEventArgs e, PointF ptBottomLeft, PointF ptBottomRight)
        {
            if ((e.Y > ptBottomLeft.Y && e.X >= ptBottomLeft.X && e.X <= ptBottomRight.X)
                || (e.Y > ptBottomLeft.Y && e.X < ptBottomLeft.X && Math.Abs(e.Y - ptBottomLeft.Y) >= Math.Abs(e.X - ptBottomLeft.X))
                || (e.Y > ptBottomLeft.Y && e.X > ptBottomRight.X && Math.Abs(e.Y - ptBottomRight.Y) >= Math.Abs(e.X - ptBottomRight.X)))
            {
                return CellMouseMovePosition.SouthOfSelectedRegionDragInfluenced;
            }
            return CellMouseMovePosition.Indeterminate;
        }
        /// <summary>
        /// West mirrors east left of the rectangle and needs the horizontal distance to strictly
        /// exceed the vertical one.
        /// </summary>
        private static CellMouseMovePosition GetMouseMovePositionWestOfSelectedRegion(MouseEventArgs e, PointF ptTopLeft, PointF ptBottomLeft)
        {
            if ((e.X < ptTopLeft.X && e.Y >= ptTopLeft.Y && e.Y <= ptBottomLeft.Y)
                || (e.X < ptTopLeft.X && e.Y < ptTopLeft.Y && Math.Abs(e.Y - ptTopLeft.Y) < Math.Abs(e.X - ptTopLeft.X))
                || (e.X < ptTopLeft.X && e.Y > ptBottomLeft.Y && Math.Abs(e.Y - ptBottomLeft.Y) < Math.Abs(e.X - ptBottomLeft.X)))
            {
                return CellMouseMovePosition.WestOfSelectedRegionDragInfluenced;
            }
            return CellMouseMovePosition.Indeterminate;
        }

        /// <summary>
        /// Returns the column field under a header x coordinate, clamped to the ends: the leftmost
        /// visible index left of 0, the last index beyond the total field width, and -1 when no
        /// column is bound.
        /// </summary>
        private int GetMouseMovingColumnHeaderFieldIndex(int currentMouseX)
        {
            int result = -1;
            if (bindedColumn != null)
            {
                if (currentMouseX < 0)
                {
                    result = bindedColumn.LeftMostVisibleFieldIndex;
                }
                // Searches from field 0 for the first field whose right edge (FieldLeft plus
                // Width) lies beyond x. If none does, result ends on the last index, and with no
                // fields it stays -1.
                if (currentMouseX >= 0 && currentMouseX <= bindedColumn.Fields.TotalFieldWidth())
                {
                    for (int i = 0; i < bindedColumn.Fields.Count; i++)
                    {
                        result = i;
                        if (currentMouseX < bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex, i) + bindedColumn.Fields[i].Width)
                        {
                            break;
                        }
                    }
                }
                // Beyond the total width the last field is returned; at exactly the total width
                // the branch above has already handled it.
                if (currentMouseX > bindedColumn.Fields.TotalFieldWidth())
                {
                    result = bindedColumn.Fields.Count - 1;
                }
            }
            return result;
        }

        /// <summary>
        /// Row counterpart of the column lookup. It differs in that the search starts at
        /// TopMostVisibleFieldIndex, not 0, and runs only when at least one row field exists.
        /// </summary>
        private int GetMouseMovingRowHeaderFieldIndex(int currentMouseY)
        {
            int result = -1;
            if (bindedRow != null)
            {
                if (currentMouseY < 0)
                {
                    result = bindedRow.TopMostVisibleFieldIndex;
                }
                if (currentMouseY >= 0 && currentMouseY <= bindedRow.Fields.TotalFieldHeight() && bindedRow.Fields.Count > 0)
                {
                    for (int i = bindedRow.TopMostVisibleFieldIndex; i < bindedRow.Fields.Count; i++)
                    {
                        result = i;
                        // The first row whose bottom edge (FieldTop plus Height) lies below y is
                        // the answer.
                        if (currentMouseY < bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, i) + bindedRow.Fields[i].Height)
                        {
                            break;
                        }
                    }
                }
                if (currentMouseY > bindedRow.Fields.TotalFieldHeight())
                {
                    result = bindedRow.Fields.Count - 1;
                }
            }
            return result;
        }

        /// <summary>
        /// Walks the selected region row by row and returns the first cell whose range starts
        /// exactly at that row and column, so the answer is the cell anchored nearest the top-left.
        /// Returns null when no cell starts inside the region.
        /// </summary>
        private Cell GetTopLeftCellInSelectedRegion(ReadOnlyCellCollection cellsSelected)
        {
            for (int row = selectedRegionTopLeftRowIndex; row <= selectedRegionBottomRightRowIndex; row++)
            {
                for (int col = selectedRegionTopLeftColumnIndex; col <= selectedRegionBottomRightColumnIndex; col++)
                {
                    for (int i = 0; i < cellsSelected.Count; i++)
                    {
                        if (cellsSelected[i].Range.TopRowIndex == row && cellsSelected[i].Range.LeftColumnIndex == col)
                        {
                            return cellsSelected[i];
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Produces the single cell that should cover the whole selected region by resetting its
        /// range through field IDs (left column, right column, top row, bottom row). Returns null
        /// when the user declines the merge.
        /// </summary>
        private Cell GetMergedCellInSelectedRegion(ReadOnlyCellCollection cellsCreated, bool acceptAllQuestions)
        {
            Cell result = null;
            // With exactly one existing cell, its range is widened to the selection without
            // asking.
            if (cellsCreated.Count == 1)
            {
                //如果原先只有选中一个cell
                cellsCreated[0].Range.SetCellRangeByID(bindedColumn.Fields[selectedRegionTopLeftColumnIndex].ID, bindedColumn.Fields[selectedRegionBottomRightColumnIndex].ID
                    , bindedRow.Fields[selectedRegionTopLeftRowIndex].ID, bindedRow.Fields[selectedRegionBottomRightRowIndex].ID);
                return cellsCreated[0];
            }
            // With several cells the user must confirm keeping the top-left cell, unless
            // acceptAllQuestions suppresses the prompt; answering No returns null and changes
            // nothing.
            if (!acceptAllQuestions)
            {
                if (MessageBox.Show("确定合并单元格并保存左上角的单元格吗？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return result;
                }
            }
            // The top-left anchored cell takes over the full region; the other cells in
            // cellsCreated are not changed here.
            result = GetTopLeftCellInSelectedRegion(cellsCreated);
            result.Range.SetCellRangeByID(bindedColumn.Fields[selectedRegionTopLeftColumnIndex].ID, bindedColumn.Fields[selectedRegionBottomRightColumnIndex].ID
                , bindedRow.Fields[selectedRegionTopLeftRowIndex].ID, bindedRow.Fields[selectedRegionBottomRightRowIndex].ID);
            return result;
        }


        #region 控件编辑状态的隐藏
        /// <summary>
        /// 隐藏组合控件并设焦点给自己
        /// </summary>
        private void HideComboBox()
        {
            // Hides the editor first, then returns focus to the matrix so keyboard input goes back
            // to it.
            HideComboBoxAndSkipSetFocus();

            this.Focus();
        }

        /// <summary>
        /// 隐藏组合控件并跳过设焦点给自己
        /// </summary>
        private void HideComboBoxAndSkipSetFocus()
        {
            // Acts only when the editor exists and is visible, so RefreshSelectedRegion runs only
            // when something was actually hidden.
            if (comboBox != null)
            {
                if (comboBox.Visible == true)
                {
                    comboBox.Hide();
                    RefreshSelectedRegion();
                }
            }
        }

        /// <summary>
        /// 隐藏日期控件并设焦点给自己
        /// </summary>
        private void HideDateTimePicker()
        {
            // Hides the date editor first, then returns focus to the matrix.
            HideDateTimePickerAndSkipSetFocus();

            this.Focus();
        }

        /// <summary>
        /// 隐藏日期控件并跳过设焦点给自己
        /// </summary>
        private void HideDateTimePickerAndSkipSetFocus()
        {
            // Acts only when the date editor exists and is visible, and only then repaints the
            // selected region.
            if (dateTimePicker != null)
            {
                if (dateTimePicker.Visible == true)
                {
                    dateTimePicker.Hide();
                    RefreshSelectedRegion();
                }
            }
        }

        /// <summary>
        /// 隐藏网格控件并设焦点给自己
        /// </summary>
        private void HideGridTextBox()
        {
            // Hides the grid text box first, then returns focus to the matrix.
            HideGridTextBoxAndSkipSetFocus();

            this.Focus();
        }

        /// <summary>
        /// 隐藏网格控件并跳过设焦点给自己
        /// </summary>
        private void HideGridTextBoxAndSkipSetFocus()
        {
            // Acts only when the grid text box exists and is visible, and only then repaints the
            // selected region.
            if (gridTextBox != null)
            {
                if (gridTextBox.Visible == true)
                {
                    gridTextBox.Hide();
                    RefreshSelectedRegion();
                }
            }
        }
        #endregion

        #region 一些控件初始化及创建函数
        /// <summary>
        /// Builds a new cell format dialog and its property sub-controls and seeds every field with
        /// a default. The SelectedIndex values choose positions in each combo box's item list, so
        /// they must stay in step with the order of those items.
        /// </summary>
        private void InitializeCellMatrixForm()
        {
            cellForm = new CellMatrixForm();

            checkBoxPropertyControl = new CheckBoxPropertyControl();
            checkBoxPropertyControl.Dock = DockStyle.Fill;
            // Item order defines the mapping: index 0 is Checked and index 1 is Unchecked.
            checkBoxPropertyControl.cmbChecked.Items.Add(CheckState.Checked.ToString());
            checkBoxPropertyControl.cmbChecked.Items.Add(CheckState.Unchecked.ToString());
            checkBoxPropertyControl.cmbChecked.SelectedIndex = 0;

            comboBoxPropertyControl = new ComboBoxPropertyControl();
            comboBoxPropertyControl.Dock = DockStyle.Fill;
            comboBoxPropertyControl.cmbStyle.Items.Add(ComboBoxStyle.Simple.ToString());
            comboBoxPropertyControl.cmbStyle.Items.Add(ComboBoxStyle.DropDown.ToString());
            comboBoxPropertyControl.cmbStyle.Items.Add(ComboBoxStyle.DropDownList.ToString());
            // Index 1 is DropDown because of the order Simple, DropDown, DropDownList added above.
            comboBoxPropertyControl.cmbStyle.SelectedIndex = 1;
            comboBoxPropertyControl.txtMaxDropDownItems.Text = 8.ToString();

            gridTextBoxPropertyControl = new GridTextBoxPropertyControl();
            gridTextBoxPropertyControl.Dock = DockStyle.Fill;
            gridTextBoxPropertyControl.txtMaxLength.Text = 32767.ToString();
            gridTextBoxPropertyControl.txtMaxDropDownItems.Text = 8.ToString();
            gridTextBoxPropertyControl.txtDropDownGridWidth.Text = 250.ToString();
            // nameof and ToString both yield the member name; the order of adding fixes index 0 as
            // Normal, which is the default picked below.
            gridTextBoxPropertyControl.cmbStyle.Items.Add(nameof(GridTextBoxStyle.Normal));
            gridTextBoxPropertyControl.cmbStyle.Items.Add(nameof(GridTextBoxStyle.ShowButtonWhenFocused));
            gridTextBoxPropertyControl.cmbStyle.Items.Add(nameof(GridTextBoxStyle.ShowDropDownGridWhenButtonClicked));
            gridTextBoxPropertyControl.cmbStyle.Items.Add(GridTextBoxStyle.ShowDropDownGridWhenFocused.ToString());
            gridTextBoxPropertyControl.cmbStyle.SelectedIndex = 0;

            textBoxPropertyControl = new TextBoxPropertyControl();
            textBoxPropertyControl.Dock = DockStyle.Fill;
            textBoxPropertyControl.txtMaxLength.Text = 32767.ToString();

            cellForm.Text = "设置单元格格式";
            // The border width list is rebuilt from cellBorderStyles, and SelectedIndex 0 below
            // needs at least one entry or the assignment throws.
            cellForm.cmbBorderWidth.Items.Clear();
            cellForm.chkCollectable.Visible = false;
            cellForm.chkShowZero.Visible = false;
            for (int i = 0; i < cellBorderStyles.Count; i++)
            {
                cellForm.cmbBorderWidth.Items.Add(cellBorderStyles[i]);
            }
            // This handler is attached before SelectedIndex is set to 7 further down, so it runs
            // once during initialization.
            cellForm.cmbBindedControlType.SelectedIndexChanged += new EventHandler(CellMatrixForm_cmbBindedControlType_SelectedIndexChanged);
            cellForm.cmbHorizontalAlignment.SelectedIndex = 0;
            cellForm.cmbVertialAlignment.SelectedIndex = 1;
            cellForm.cmbFormatType.SelectedIndex = 0;
            cellForm.cmbBorderWidth.SelectedIndex = 0;
            cellForm.cmbDataType.SelectedIndex = 5;
            cellForm.cmbTabStop.SelectedIndex = 0;
            cellForm.pnlAdvancedCell.Visible = false;
            cellForm.cmbCellType.SelectedIndex = 0;
            cellForm.cmbBindedControlType.SelectedIndex = 7;
            cellForm.cmbBindTextHAlignment.SelectedIndex = 1;
            cellForm.cmbBindTextVAlignment.SelectedIndex = 1;

            gridTextBoxDataBindCaptionWidth = new GridTextBox();
            gridTextBoxDataBindCaptionWidth.Dock = DockStyle.Fill;
            gridTextBoxDataBindCaptionWidth.Numeric = true;
            gridTextBoxDataBindCaptionWidth.BackColor = Color.FromKnownColor(KnownColor.Window);
            // TextChanged is wired before Text is set to 50, so that handler also runs during
            // initialization.
            gridTextBoxDataBindCaptionWidth.TextChanged += new EventHandler(CellMatrixForm_gridTextBoxDataBindCaptionWidth_TextChanged);
            cellForm.pnlDataBindCaptionWidthPercentage.Controls.Add(gridTextBoxDataBindCaptionWidth);
            gridTextBoxDataBindCaptionWidth.Text = 50.ToString();
            // The track bar value is set before its ValueChanged handler is attached, so this
            // default does not raise the handler.
            cellForm.trackBarDataBindCaptionWidthPercentage.Value = DATABINDCAPTION_WIDTH_PERCENTAGE_DEFAULT;
            cellForm.trackBarDataBindCaptionWidthPercentage.ValueChanged += new EventHandler(CellMatrixForm_trackBarDataBindCaptionWidthPercentage_ValueChanged);
            // Shows the font as face, size and style name, with the style text taken from
            // fontStyleArray at the numeric value of fontStyle.
            cellForm.txtFont.Text = fontFace + "," + fontSize + "," + fontStyleArray[(int)fontStyle];

            // An existing border panel is reused unless it is null or disposed.
            if (cellBorderPanel == null || cellBorderPanel.IsDisposed)
            {
                cellBorderPanel = new CellBorderPanel();
            }
            cellBorderPanel.Dock = DockStyle.Fill;
            cellForm.pnlBorderPanel.Controls.Add(cellBorderPanel);
            InitializeCellFormBorderStyleListBox(cellForm.listBoxExample);

            // The tab control is emptied and refilled, so only these three pages appear, in this
            // order.
            cellForm.tcMergedCell.TabPages.Clear();
            cellForm.tcMergedCell.TabPages.Add(cellForm.tpCommon);
            cellForm.tcMergedCell.TabPages.Add(cellForm.tpBorder);
            cellForm.tcMergedCell.TabPages.Add(cellForm.tpAdvanced);
        }

        /// <summary>
        /// Fills the list box with the five entries "1" to "5" in one column of 20-pixel rows and
        /// selects the first.
        /// </summary>
        private static void InitializeCellFormBorderStyleListBox(ListBox listBox)
        {
            listBox.ItemHeight = 20;
            listBox.MultiColumn = false;
            listBox.Items.Add(1.ToString());
            listBox.Items.Add(2.ToString());
            listBox.Items.Add(3.ToString());
            listBox.Items.Add(4.ToString());
            listBox.Items.Add(5.ToString());
            listBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Creates the in-place ComboBox on first use, then places it over the data part of
        /// selectedCell. Requires selectedCell, bindedColumn and bindedRow to be set.
        /// </summary>
        private void InitializeComboBox()
        {
            // Creation, event wiring and adding to Controls happen once; later calls only move and
            // resize the existing box.
            if (comboBox == null)
            {
                comboBox = new ComboBox();
                comboBox.Visible = false;
                comboBox.Leave += new EventHandler(ComboBox_Leave);
                comboBox.MouseEnter += new EventHandler(ComboBox_MouseEnter);
                comboBox.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
                comboBox.KeyDown += new KeyEventHandler(ComboBox_KeyDown);
                this.Controls.Add(comboBox);
            }
            comboBox.MaxDropDownItems = selectedCell.MaxDropDownItems;
            // The caption takes the leading DataBindCaptionWidthPercentage of the merged cell
            // width and the editor starts after it. Example: merged width 200 and 0.3 put the
            // editor 60 right of the column's left edge, 140 wide before the extra pixel below.
            comboBox.Left = (int)bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex, selectedRegionTopLeftColumnIndex) + (int)(bindedColumn.Fields.FieldWidth(selectedCell.Range.LeftColumnIndex, selectedCell.Range.RightColumnIndex) * (float)selectedCell.DataBindCaptionWidthPercentage);
            comboBox.Top = (int)bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, selectedRegionTopLeftRowIndex);
            // Only the height of the selection's top row is used, even for a cell spanning several
            // rows.
            comboBox.Height = (int)bindedRow.Fields[selectedRegionTopLeftRowIndex].Height;
            comboBox.Width = (int)(bindedColumn.Fields.FieldWidth(selectedCell.Range.LeftColumnIndex, selectedCell.Range.RightColumnIndex) * (1f - (float)selectedCell.DataBindCaptionWidthPercentage));
            // One extra pixel of width is always added, and one of height only when visual styles
            // are rendered.
            if (Application.RenderWithVisualStyles)
            {
                comboBox.Height += 1;
                comboBox.Width += 1;
            }
            else
            {
                comboBox.Width += 1;
            }
        }

        /// <summary>
        /// Creates the DateTimePicker on first use and places it over the data part of selectedCell
        /// with the same caption split as the ComboBox.
        /// </summary>
        private void InitializeDateTimePicker()
        {
            if (dateTimePicker == null)
            {
                dateTimePicker = new DateTimePicker();
                dateTimePicker.Visible = false;
                dateTimePicker.Leave += new EventHandler(DateTimePicker_Leave);
                dateTimePicker.KeyDown += new KeyEventHandler(DateTimePicker_KeyDown);
                dateTimePicker.MouseEnter += new EventHandler(DateTimePicker_MouseEnter);
                dateTimePicker.ValueChanged += new EventHandler(DateTimePicker_ValueChanged);
                this.Controls.Add(dateTimePicker);
            }
            dateTimePicker.Left = (int)bindedColumn.Fields.FieldLeft(bindedColumn.LeftMostVisibleFieldIndex, selectedRegionTopLeftColumnIndex) + (int)(bindedColumn.Fields.FieldWidth(selectedCell.Range.LeftColumnIndex, selectedCell.Range.RightColumnIndex) * (float)selectedCell.DataBindCaptionWidthPercentage);
            // Sits one pixel lower than the ComboBox, and unlike it gets no extra width or height.
            dateTimePicker.Top = (int)bindedRow.Fields.FieldTop(bindedRow.TopMostVisibleFieldIndex, selectedRegionTopLeftRowIndex) + 1;
            dateTimePicker.Height = (int)bindedRow.Fields[selectedRegionTopLeftRowIndex].Height;
            dateTimePicker.Width = (int)(bindedColumn.Fields.FieldWidth(selectedCell.Range.LeftColumnIndex, selectedCell.Range.RightColumnIndex) * (1f - (float)selectedCell.DataBindCaptionWidthPercentage));
        }

        #endregion
    }

}
