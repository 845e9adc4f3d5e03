/*
 * Holds the Sheet control's public methods and the handlers that relay events from its cell
 * matrices. The sheet has four bands (reportHeader, reportFooter, pageHeader, pageFooter), each
 * with its own cell matrix and row header. Most public methods take a SheetZone and forward the
 * call to the matching band's matrix or row header; a zone outside the four does nothing or
 * returns null. Saving writes the two shared datasets, dataSetSheet and dataSetGrid, to a database
 * or to XML files, and raises sheetSaved only when both writes succeed. Scrolling helpers set a
 * scroll bar's Value and then call its Scroll handler directly so the view follows. The private
 * handlers turn each CellMatrix event into a Sheet event tagged with the sending band's zone, and
 * copy cancel or handled flags back to the matrix.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Shared.DataAccess;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 帳票フォーム部品を表します。
    /// </summary>
    public partial class Sheet : ControlBase
    {
        #region Methods

        /// <summary>
        /// 行見出し欄のフィールド（行見出し欄の列または行）を削除します。
        /// </summary>
        /// <remarks>削除されるフィールドは行見出し欄の列の場合列見出し欄の行見出し欄より右側の最右端の列で、行見出し欄の行の場合行見出し欄の列見出し欄より下側の最下段の行となります。</remarks>
        /// <param name="zone">行見出し欄ゾーンの値</param>
        public void DeleteRowHeaderField(SheetZone zone)
        {
            // Each zone maps to the row header of the matching band. The deletion is done by
            // replaying that header's context-menu Delete click with this sheet as sender, so it
            // runs through the same handler as the menu item. The checks are independent, but a
            // SheetZone value matches at most one of them, and a value outside the four bands
            // leaves the sheet unchanged.
            if (zone == SheetZone.ReportHeader)
            {
                reportHeaderRowHeader.PerformContextMenuDeleteClick(this, EventArgs.Empty);
            }
            if (zone == SheetZone.ReportFooter)
            {
                reportFooterRowHeader.PerformContextMenuDeleteClick(this, EventArgs.Empty);
            }
            if (zone == SheetZone.PageHeader)
            {
                pageHeaderRowHeader.PerformContextMenuDeleteClick(this, EventArgs.Empty);
            }
            if (zone == SheetZone.PageFooter)
            {
                pageFooterRowHeader.PerformContextMenuDeleteClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 列見出し欄のフィールド（列）を挿入します。
        /// </summary>
        /// <remarks>挿入されるフィールドは列見出し欄の右端の列より右側に１列挿入されます。アクティブな行見出し欄の列の幅を既定の幅に設定します。</remarks>
        public void InsertColumnHeaderField()
        {
            // There is one column header shared by the sheet, so no zone is needed. The insert
            // goes through the header's own context-menu insert handler, which takes no sender or
            // args, unlike the row-header variants.
            columnHeader.PerformContextMenuInsertClick();
        }

        /// <summary>
        /// 行見出し欄のフィールド（行見出し欄の列または行）を挿入します。
        /// </summary>
        /// <remarks>挿入されるフィールドは行見出し欄の列の場合列見出し欄の行見出し欄より右側の最右端の列より右側に１列、行見出し欄の行の場合行見出し欄の列見出し欄より下側の最下段の行より下側に１行挿入されます。</remarks>
        /// <param name="zone">行見出し欄ゾーンの値</param>
        public void InsertRowHeaderField(SheetZone zone)
        {
            // Mirrors DeleteRowHeaderField: the zone selects which band's row header replays its
            // context-menu Insert click. A zone outside the four bands changes nothing.
            if (zone == SheetZone.ReportHeader)
            {
                reportHeaderRowHeader.PerformContextMenuInsertClick(this, EventArgs.Empty);
            }
            if (zone == SheetZone.ReportFooter)
            {
                reportFooterRowHeader.PerformContextMenuInsertClick(this, EventArgs.Empty);
            }
            if (zone == SheetZone.PageHeader)
            {
                pageHeaderRowHeader.PerformContextMenuInsertClick(this, EventArgs.Empty);
            }
            if (zone == SheetZone.PageFooter)
            {
                pageFooterRowHeader.PerformContextMenuInsertClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 対象ゾーンの選択された範囲にあるセルの結合状態を結合（セルを１つのセルにする）に設定します。
        /// </summary>
        /// <param name="zone">対象ゾーンの値</param>
        public void MergeCells(SheetZone zone)
        {
            if (zone == SheetZone.ReportHeader)
            {
                reportHeader.MergeCells();
            }
        }

        /// <summary>
        /// 新規でセルを作成します。
        /// </summary>
        /// <param name="zone">対象ゾーンの値</param>
        /// <returns>新規で作成されたセルのオブジェクト</returns>
        public Cell NewCell(SheetZone zone)
        {
            // The cell is built by the cell matrix of the chosen band. Any zone other than the
            // four bands falls through to the final return and yields null, so callers must check
            // the result before using it.
            if (zone == SheetZone.ReportHeader)
            {
                return reportHeader.NewCell();
            }
            if (zone == SheetZone.ReportFooter)
            {
                return reportFooter.NewCell();
            }
            if (zone == SheetZone.PageHeader)
            {
                return pageHeader.NewCell();
            }
            if (zone == SheetZone.PageFooter)
            {
                return pageFooter.NewCell();
            }
            return null;
        }

        /// <summary>
        /// セルを作成します。
        /// </summary>
        /// <param name="zone">対象ゾーンの値</param>
        /// <param name="leftColumnID">左端の列のID</param>
        /// <param name="rightColumnID">右端の列のID</param>
        /// <param name="topRowID">上端の行のID</param>
        /// <param name="bottomRowID">下端の行のID</param>
        /// <returns>新規で作成されたセルのオブジェクト</returns>
        public Cell NewCell(SheetZone zone, int leftColumnID, int rightColumnID, int topRowID, int bottomRowID)
        {
            // Same band dispatch as the parameterless overload. The four IDs for the bounding
            // columns and rows are passed through unchanged and are interpreted by the band's
            // matrix.
            if (zone == SheetZone.ReportHeader)
            {
                return reportHeader.NewCell(leftColumnID, rightColumnID, topRowID, bottomRowID);
            }
            if (zone == SheetZone.ReportFooter)
            {
                return reportFooter.NewCell(leftColumnID, rightColumnID, topRowID, bottomRowID);
            }
            if (zone == SheetZone.PageHeader)
            {
                return pageHeader.NewCell(leftColumnID, rightColumnID, topRowID, bottomRowID);
            }
            if (zone == SheetZone.PageFooter)
            {
                return pageFooter.NewCell(leftColumnID, rightColumnID, topRowID, bottomRowID);
            }
            return null;
        }

        /// <summary>
        /// セルを作成します。
        /// </summary>
        /// <param name="zone">対象ゾーンの値</param>
        /// <param name="region">範囲の値</param>
        /// <returns>新規で作成されたセルのオブジェクト</returns>
        public Cell NewCell(SheetZone zone, CellMatrixRegion region)
        {
            // Region form of NewCell: the CellMatrixRegion is handed as-is to the selected band's
            // matrix, with null for an unknown zone.
            if (zone == SheetZone.ReportHeader)
            {
                return reportHeader.NewCell(region);
            }
            if (zone == SheetZone.ReportFooter)
            {
                return reportFooter.NewCell(region);
            }
            if (zone == SheetZone.PageHeader)
            {
                return pageHeader.NewCell(region);
            }
            if (zone == SheetZone.PageFooter)
            {
                return pageFooter.NewCell(region);
            }
            return null;
        }

        /// <summary>
        /// セルスタイルを作成します。
        /// </summary>
        /// <param name="zone">対象ゾーンの値</param>
        /// <returns>新規で作成されたセルスタイルのオブジェクト</returns>
        public CellStyle NewCellStyle(SheetZone zone)
        {
            // Style creation uses the same four-way dispatch as NewCell, and also returns null for
            // a zone outside the bands.
            if (zone == SheetZone.ReportHeader)
            {
                return reportHeader.NewCellStyle();
            }
            if (zone == SheetZone.ReportFooter)
            {
                return reportFooter.NewCellStyle();
            }
            if (zone == SheetZone.PageHeader)
            {
                return pageHeader.NewCellStyle();
            }
            if (zone == SheetZone.PageFooter)
            {
                return pageFooter.NewCellStyle();
            }
            return null;
        }


        /// <summary>
        /// セルスタイルを作成します。
        /// </summary>
        /// <param name="zone">対象ゾーンの値</param>
        /// <param name="region">範囲の値</param>
        /// <returns>新規で作成されたセルスタイルのオブジェクト</returns>
        public CellStyle NewCellStyle(SheetZone zone, CellMatrixRegion region)
        {
            // The region is passed unchanged to the chosen band's matrix.
            if( zone == SheetZone.ReportHeader)
            {
                return reportHeader.NewCellStyle(region);
            }
            if (zone == SheetZone.ReportFooter)
            {
                return reportFooter.NewCellStyle(region);
            }
            if (zone == SheetZone.PageHeader)
            {
                return pageHeader.NewCellStyle(region);
            }
            if (zone == SheetZone.PageFooter)
            {
                return pageFooter.NewCellStyle(region);
            }
            return null;
        }

        /// <summary>
        /// セルスタイルを作成します。
        /// </summary>
        /// <param name="zone">対象ゾーンの値</param>
        /// <param name="leftColumnID">左端の列のID</param>
        /// <param name="rightColumnID">右端の列のID</param>
        /// <param name="topRowID">上端の行のID</param>
        /// <param name="bottomRowID">下端の行のID</param>
        /// <returns>新規で作成されたセルスタイルのオブジェクト</returns>
        public CellStyle NewCellStyle(SheetZone zone,int leftColumnID, int rightColumnID, int topRowID, int bottomRowID)
        {
            // The ID-bounds overload forwards the four IDs unchanged, like the matching NewCell
            // overload.
            if (zone == SheetZone.ReportHeader)
            {
                return reportHeader.NewCellStyle(leftColumnID, rightColumnID, topRowID, bottomRowID);
            }
            if (zone == SheetZone.ReportFooter)
            {
                return reportFooter.NewCellStyle(leftColumnID, rightColumnID, topRowID, bottomRowID);
            }
            if (zone == SheetZone.PageHeader)
            {
                return pageHeader.NewCellStyle(leftColumnID, rightColumnID, topRowID, bottomRowID);
            }
            if (zone == SheetZone.PageFooter)
            {
                return pageFooter.NewCellStyle(leftColumnID, rightColumnID, topRowID, bottomRowID);
            }
            return null;
        }

        /// <summary>
        /// 帳票フォーム部品の変更をデータベースの帳票フォーム部品のIDのレコードに保存します。
        /// </summary>
        /// <remarks>帳票フォーム部品のIDは0以上の整数にしてください。</remarks>
        /// <param name="dbManager">自分のIDbManagerインスタンスを受渡し</param>
        /// <param name="cnnInfo">接続情報</param>
        /// <returns>保存結果（成功ならtrue,失敗ならfalse）</returns>
        public bool SaveToDb(IDbManager dbManager, DbConnectionInfo cnnInfo)
        {
            // The guards run cheapest first. A missing connection and a cleared allowSaveToDb flag
            // both return false silently, before any dialog or database work.
            if (cnnInfo == null)
            {
                return false;
            }

            if (!allowSaveToDb)
            {
                return false;
            }

            // DatabaseType.Unknown is let through along with Oracle and SqlServer. Any other type
            // shows a modal warning box and stops the save, so a call from UI code waits for the
            // user to dismiss it.
            if (cnnInfo.DatabaseType != DatabaseType.Unknown && cnnInfo.DatabaseType != DatabaseType.Oracle && cnnInfo.DatabaseType != DatabaseType.SqlServer)
            {
                MessageBox.Show("数据库连接信息中的数据库类型不正确，请重新设置！", "Sheet.SaveToDb()", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            //数据集需要与数据库相匹配，否则数据会丢失
            if (!Fundamental.ValidateSchema(dataSetSheet, dbManager))
            {
                // A schema mismatch in either dataset aborts before anything is written, so a
                // failed validation leaves the database untouched.
                return false;
            }

            //数据集需要与数据库相匹配，否则数据会丢失
            if (!Fundamental.ValidateSchema(dataSetGrid, dbManager))
            {
                return false;
            }

            // The sheet dataset is saved before the grid dataset. If the sheet save succeeds and
            // the grid save then fails, the method returns false with the sheet data already
            // written, and sheetSaved is not raised. Both datasets are passed by ref, so the
            // data-access layer may replace the field's reference.
            if (!DataAccess.DataAccessSheet.Save(ref dataSetSheet, cnnInfo))
            {
                return false;
            }

            if (!DataAccess.DataAccessGrid.Save(ref dataSetGrid, cnnInfo))
            {
                return false;
            }

            // sheetSaved is raised only after both saves succeed. The null check skips it when no
            // handler is attached.
            if (sheetSaved != null)
            {
                sheetSaved(this, new EventArgs());
            }

            return true;
        }


        /// <summary>
        /// 帳票フォーム部品の変更をファイルに保存します。
        /// </summary>
        /// <remarks>保存先のファイルパスはdefaultCustomSettingsFolderプロパティの設定に従います。</remarks>
        /// <returns>保存結果（成功ならtrue,失敗ならfalse）</returns>
        public bool SaveToFile()
        {
            // Both files go to defaultCustomSettingsFolder and take their names from the control's
            // Name; for a sheet named sheet1 they are sheet1.xml and sheet1Grid.xml. Neither
            // allowSaveToDb nor schema validation is consulted on this path. If the second write
            // fails, false is returned after the first file has already been written.
            if (!DataAccess.DataAccessSheet.SaveXml(ref dataSetSheet, defaultCustomSettingsFolder, this.Name + ".xml"))
            {
                return false;
            }

            if (!DataAccess.DataAccessGrid.SaveXml(ref dataSetGrid, defaultCustomSettingsFolder, this.Name + "Grid.xml"))
            {
                return false;
            }

            // As in SaveToDb, subscribers are told only when both files were written.
            if (sheetSaved != null)
            {
                sheetSaved(this, new EventArgs());
            }

            return true;
        }

        /// <summary>
        /// ホットゾーンを設定します。
        /// </summary>
        /// <param name="zone">対象ゾーンの値</param>
        /// <param name="cell">出力しようとするセルの値</param>
        public void SetHotRegion(SheetZone zone, Cell cell)
        {
            // The cell is handed to the matching band's matrix for its hot region. A zone outside
            // the four bands is ignored.
            if (zone == SheetZone.ReportHeader)
            {
                reportHeader.SetHotRegion(cell);
            }
            if (zone == SheetZone.ReportFooter)
            {
                reportFooter.SetHotRegion(cell);
            }
            if (zone == SheetZone.PageHeader)
            {
                pageHeader.SetHotRegion(cell);
            }
            if (zone == SheetZone.PageFooter)
            {
                pageFooter.SetHotRegion(cell);
            }
        }

        /// <summary>
        /// 行見出し欄のフィールド（行見出し欄の列または行）の高さを設定します。
        /// </summary>
        /// <remarks>設定されるフィールドは行見出し欄の列の場合列見出し欄の行見出し欄より右側の最右端の列で、行見出し欄の行の場合行見出し欄の列見出し欄より下側の最下段の行となります。</remarks>
        /// <param name="zone">行見出し欄ゾーンの値</param>
        public void SetRowHeaderFieldHeight(SheetZone zone)
        {
            // Replays the row-height context-menu action on the band's row header, so the height
            // change runs through the same handler as that menu item.
            if (zone == SheetZone.ReportHeader)
            {
                reportHeaderRowHeader.PerformContextMenuRowHeightClick(this, EventArgs.Empty);
            }
            if (zone == SheetZone.ReportFooter)
            {
                reportFooterRowHeader.PerformContextMenuRowHeightClick(this, EventArgs.Empty);
            }
            if (zone == SheetZone.PageHeader)
            {
                pageHeaderRowHeader.PerformContextMenuRowHeightClick(this, EventArgs.Empty);
            }
            if (zone == SheetZone.PageFooter)
            {
                pageFooterRowHeader.PerformContextMenuRowHeightClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// アクティブなゾーンの選択されたセルの編集を開始します。
        /// </summary>
        /// <param name="zone">役割ゾーンの値</param>
        /// <param name="setFocus">編集用部品にフォーカスを移動するかどうかの値</param>
        public void BeginEditSelectedCell(SheetZone zone, bool setFocus)
        {
            // setFocus is passed through to the band's matrix. Only the matrix named by zone
            // starts editing, whichever band currently shows a selection.
            if (zone == SheetZone.ReportHeader)
            {
                reportHeader.BeginEditSelectedCell(setFocus);
            }
            if (zone == SheetZone.ReportFooter)
            {
                reportFooter.BeginEditSelectedCell(setFocus);
            }
            if (zone == SheetZone.PageHeader)
            {
                pageHeader.BeginEditSelectedCell(setFocus);
            }
            if (zone == SheetZone.PageFooter)
            {
                pageFooter.BeginEditSelectedCell(setFocus);
            }
        }

        /// <summary>
        /// アクティブなゾーンの選択されたセルの編集を終了します。
        /// </summary>
        /// <param name="zone">役割ゾーンの値</param>
        public void EndEditSelectedCell(SheetZone zone)
        {
            // Only the matrix named by zone is told to end editing. A zone outside the bands
            // leaves every editor as it is.
            if (zone == SheetZone.ReportHeader)
            {
                reportHeader.EndEditSelectedCell();
            }
            if (zone == SheetZone.ReportFooter)
            {
                reportFooter.EndEditSelectedCell();
            }
            if (zone == SheetZone.PageHeader)
            {
                pageHeader.EndEditSelectedCell();
            }
            if (zone == SheetZone.PageFooter)
            {
                pageFooter.EndEditSelectedCell();
            }
        }

        /// <summary>
        /// セルが層化用部品の見えている領域に入ることを確保します。
        /// </summary>
        /// <param name="zone">対象ゾーンの値</param>
        /// <param name="region">範囲の値</param>
        public void EnsureVisible(SheetZone zone, CellMatrixRegion region)
        {
            // Both rectangles are in sheet coordinates: the window from GetVisibleRegion, and the
            // region's bounds from GetCellMatrixRegionToSheet, which takes zone to place the
            // region within its band.
            RectangleF visibleRegion = GetVisibleRegion();

            RectangleF cellMatrixRegion = GetCellMatrixRegionToSheet(zone, region);

            // Scrolling is skipped only when the region is both wider and taller than the window.
            // A region that overflows in just one direction still goes on to the containment check
            // and may be scrolled.
            if (cellMatrixRegion.Width > visibleRegion.Width && cellMatrixRegion.Height > visibleRegion.Height)
            {
                //セルが大きすぎて見えている領域に収まりません
            }
            else
            {
                // RectangleF.Contains is inclusive of the edges, so a region lying exactly on the
                // window's border counts as visible and causes no scroll.
                if (visibleRegion.Contains(cellMatrixRegion))
                {
                    //すでにセルが見えている領域に入っている
                }
                else
                {
                    // Assigning ScrollBar.Value does not raise the Scroll event, so the handler is
                    // called directly to move the content; the vertical bar is set and applied
                    // before the horizontal one. Value must lie between the bar's Minimum and
                    // Maximum or the assignment throws, so GetVScrollValue and GetHScrollValue
                    // have to return in-range values.
                    vScrollBar.Value = GetVScrollValue(zone, visibleRegion, cellMatrixRegion);
                    VScrollBar_Scroll(this, new ScrollEventArgs(ScrollEventType.SmallDecrement, vScrollBar.Value));

                    hScrollBar.Value = GetHScrollValue(visibleRegion, cellMatrixRegion);
                    HScrollBar_Scroll(this, new ScrollEventArgs(ScrollEventType.SmallDecrement, hScrollBar.Value));
                }
            }
        }

        /// <summary>
        /// セルが層化用部品の見えている領域に入ることを確保します。
        /// </summary>
        /// <param name="zone">対象ゾーンの値</param>
        /// <param name="cell">セルのオブジェクト</param>
        public void EnsureVisible(SheetZone zone, Cell cell)
        {
            // The scroll logic below runs only for a cell found in reportHeader's cell collection.
            if(reportHeader.Cells.Contains(cell))
            {
                RectangleF visibleRegion = GetVisibleRegion();

                // GetCellRegion converts the cell's bounds into sheet coordinates so they can be
                // compared with the window.
                RectangleF cellRegion = GetCellRegion(zone, cell);
                
                // A cell wider or taller than the window cannot be brought fully into view, so no
                // scrolling is done for it.
                if (cellRegion.Width > visibleRegion.Width || cellRegion.Height > visibleRegion.Height)
                {
                    //セルが大きすぎて見えている領域に収まりません
                }
                else
                {
                    if (visibleRegion.Contains(cellRegion))
                    {
                        //すでにセルが見えている領域に入っている
                    }
                    else
                    {
                        // Same set-then-replay sequence as the region overload: Value is assigned,
                        // then the Scroll handler is called because the assignment raises no
                        // Scroll event.
                        vScrollBar.Value = GetVScrollValue(zone, visibleRegion, cellRegion);
                        VScrollBar_Scroll(this, new ScrollEventArgs(ScrollEventType.SmallDecrement, vScrollBar.Value));

                        hScrollBar.Value = GetHScrollValue(visibleRegion, cellRegion);
                        HScrollBar_Scroll(this, new ScrollEventArgs(ScrollEventType.SmallDecrement, hScrollBar.Value));
                    }
                }
            }

        }

        /// <summary>
        /// 対象ゾーンの選択された範囲にあるセルをフォーマットします。
        /// </summary>
        /// <remarks>このメソッドはCellMatrix.BeforeFormatCellイベントを起こすかどうかを決める。もしCellMatrix.SelectedRegionの状態を保存したいならbeforeFormatCellEventArgs.EditableCellProperty属性を使う必要がある。</remarks>
        /// <param name="zone">対象ゾーンの値</param>
        public void FormatCells(SheetZone zone)
        {
            // Formatting in a band's matrix can raise BeforeFormatCell.
            // CellMatrix_BeforeFormatCell relays it to Sheet subscribers and copies their Cancel
            // and EditableCellProperty values back into the matrix's event args.
            if (zone == SheetZone.ReportHeader)
            {
                reportHeader.FormatCells();
            }
            if (zone == SheetZone.ReportFooter)
            {
                reportFooter.FormatCells();
            }
            if (zone == SheetZone.PageHeader)
            {
                pageHeader.FormatCells();
            }
            if (zone == SheetZone.PageFooter)
            {
                pageFooter.FormatCells();
            }
        }

        /// <summary>
        /// 列見出し欄の列名取得します。
        /// </summary>
        /// <remarks>同じ列キー（ColumnHeaderFeildKey）を持つ列名を取得します。</remarks>
        /// <param name="key">列キー（ColumnHeaderFeildKey）</param>
        /// <param name="gridColumnIndex">グリッドの列インデックス</param>
        /// <param name="gridRowIndex">グリッドの行インデックス</param>
        /// <returns>対象列名のリスト</returns>
        public string[] GetColumnNameFromKey(string key, int gridColumnIndex, int gridRowIndex)
        {
            // Reads the column-field table of dataSetSheet. The table must already exist: the
            // DataTableCollection indexer returns null for a missing name, and Select would then
            // fail.
            DataTable dt = dataSetSheet.Tables[DataAccess.DataTableColumnField.TableColumnField];
            // The filter is a DataTable expression. It selects rows with this sheet's ID and the
            // given grid column and row, outside the ColumnHeaderLeftList zone, whose key equals
            // key. Single quotes in key are doubled so they stay inside the string literal, and a
            // null key is searched as an empty string. Numeric values are written as quoted
            // literals.
            DataRow[] rows = dt.Select("SheetID='" + this.ID + "' and GridColumnIndex='" + gridColumnIndex + "' and GridRowIndex='" + gridRowIndex + "' and Zone<>'" + (int)ColumnHeaderFieldZone.ColumnHeaderLeftList + "' and ColumnHeaderFeildKey='" + (key ?? string.Empty).Replace("'", "''") + "'");

            // With no match, a warning box is shown and null is returned rather than an empty
            // array, so callers must test for null.
            if (rows.Length == 0)
            {
                MessageBox.Show("没有 key 为" + key + "的列！", "Sheet.GetFieldNameFromKey", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            else
            {
                // One name is produced per matching row, in the order Select returned the rows.
                string[] values = new string[rows.Length];

                for (int i = 0; i < rows.Length; i++)
                {
                    // Zone is cast straight to the enum, and ZoneIndex and ColumnHeaderIndex are
                    // unboxed with (int), so these columns must hold Int32 values or the casts
                    // throw.
                    ColumnHeaderFieldZone dbZone = (ColumnHeaderFieldZone)rows[i]["Zone"];
                    int dbZoneIndex = (int)rows[i]["ZoneIndex"];
                    int dbColumnHeaderIndex = (int)rows[i]["ColumnHeaderIndex"];
                    // The column index is shifted by one before being turned into letters, just as
                    // ZoneIndex is shifted for the number part.
                    int dbColumnIndex = dbColumnHeaderIndex + 1;

                    // A name is the prefix, then the one-based zone number, then the letters. For
                    // example, a GridFixedList row with ZoneIndex 0 and ColumnHeaderIndex 2 gives
                    // fixedColumnHeaderPrefix + "1" + IndexToAlphabet(3).
                    if (dbZone == ColumnHeaderFieldZone.GridFixedList)
                    {
                        values[i] = GridHeader.fixedColumnHeaderPrefix + (dbZoneIndex+1) + GarveVik.WinFormCtl.Shared.SharedCommon.IndexToAlphabet(dbColumnIndex);
                    }

                    // Dynamic-list fields use the same layout with the dynamic prefix. A row in
                    // any other zone leaves its slot in values null.
                    if (dbZone == ColumnHeaderFieldZone.GridDynamicList)
                    {
                        values[i] = GridHeader.dynamicColumnHeaderPrefix + (dbZoneIndex+1) + GarveVik.WinFormCtl.Shared.SharedCommon.IndexToAlphabet(dbColumnIndex);
                    }
                }

                return values;
            }
        }

        #endregion //Methods
        #region Events handling for CellMatrix

        /// <summary>
        /// The CellMatrix handlers below share one pattern. Nothing happens unless the Sheet event
        /// has a subscriber. The sending matrix is then matched by reference against the four band
        /// fields to pick the zone, Sheet-level args are built, and the Sheet event is raised with
        /// this sheet as sender. For cancelable events, the subscriber's Cancel is copied back so a
        /// Sheet handler can veto the matrix operation; with no subscriber, e.Cancel is left as it
        /// was.
        /// </summary>
        private void CellMatrix_BeforeAddCell(object sender, CellMatrixCancelEventArgs e)
        {
            if (BeforeAddCell != null)
            {
                SheetCellMatrixCancelEventArgs sheetCellEventArgs = new SheetCellMatrixCancelEventArgs();
                sheetCellEventArgs.cell = e.Cell;
                sheetCellEventArgs.cellMatrix = e.CellMatrix;

                if (sender == reportHeader)
                {
                    sheetCellEventArgs.zone = SheetZone.ReportHeader;
                }
                if (sender == reportFooter)
                {
                    sheetCellEventArgs.zone = SheetZone.ReportFooter;
                }
                if (sender == pageHeader)
                {
                    sheetCellEventArgs.zone = SheetZone.PageHeader;
                }
                if (sender == pageFooter)
                {
                    sheetCellEventArgs.zone = SheetZone.PageFooter;
                }

                BeforeAddCell(this, sheetCellEventArgs);

                e.Cancel = sheetCellEventArgs.Cancel;
            }
        }

        /// <summary>
        /// The clipboard data and operation go into the constructor together with the zone, so a
        /// subscriber can see what is about to be copied before deciding on Cancel.
        /// </summary>
        private void CellMatrix_BeforeCopyToClipboard(object sender, CellMatrixClipboardCancelEventArgs e)
        {
            if (BeforeCopyToClipboard != null)
            {
                SheetCellMatrixClipboardCancelEventArgs sheetCellEventArgs = null;

                if (sender == reportHeader)
                {
                    sheetCellEventArgs = new SheetCellMatrixClipboardCancelEventArgs(SheetZone.ReportHeader, e.ClipboardData, e.ClipboardOperation);
                }
                if (sender == reportFooter)
                {
                    sheetCellEventArgs = new SheetCellMatrixClipboardCancelEventArgs(SheetZone.ReportFooter, e.ClipboardData, e.ClipboardOperation);
                }
                if (sender == pageHeader)
                {
                    sheetCellEventArgs = new SheetCellMatrixClipboardCancelEventArgs(SheetZone.PageHeader, e.ClipboardData, e.ClipboardOperation);
                }
                if (sender == pageFooter)
                {
                    sheetCellEventArgs = new SheetCellMatrixClipboardCancelEventArgs(SheetZone.PageFooter, e.ClipboardData, e.ClipboardOperation);
                }

                BeforeCopyToClipboard(this, sheetCellEventArgs);

                e.Cancel = sheetCellEventArgs.Cancel;
            }
        }

        /// <summary>
        /// Same translation as the copy handler. Cut and copy share one args type and differ only
        /// in which Sheet event is raised.
        /// </summary>
        private void CellMatrix_BeforeCutToClipboard(object sender, CellMatrixClipboardCancelEventArgs e)
        {
            if (BeforeCutToClipboard != null)
            {
                SheetCellMatrixClipboardCancelEventArgs sheetCellEventArgs = null;

                if (sender == reportHeader)
                {
                    sheetCellEventArgs = new SheetCellMatrixClipboardCancelEventArgs(SheetZone.ReportHeader, e.ClipboardData, e.ClipboardOperation);
                }
                if (sender == reportFooter)
                {
                    sheetCellEventArgs = new SheetCellMatrixClipboardCancelEventArgs(SheetZone.ReportFooter, e.ClipboardData, e.ClipboardOperation);
                }
                if (sender == pageHeader)
                {
                    sheetCellEventArgs = new SheetCellMatrixClipboardCancelEventArgs(SheetZone.PageHeader, e.ClipboardData, e.ClipboardOperation);
                }
                if (sender == pageFooter)
                {
                    sheetCellEventArgs = new SheetCellMatrixClipboardCancelEventArgs(SheetZone.PageFooter, e.ClipboardData, e.ClipboardOperation);
                }

                BeforeCutToClipboard(this, sheetCellEventArgs);

                e.Cancel = sheetCellEventArgs.Cancel;
            }
        }

        /// <summary>
        /// Only the matrix and the zone are forwarded; unlike BeforeAddCell, no cell is set on the
        /// Sheet args.
        /// </summary>
        private void CellMatrix_BeforeDragMoveCell(object sender, CellMatrixCancelDragMoveEventArgs e)
        {
            if (BeforeDragMoveCell != null)
            {
                SheetCellMatrixCancelDragMoveEventArgs sheetCellEventArgs = new SheetCellMatrixCancelDragMoveEventArgs();
                sheetCellEventArgs.cellMatrix = e.CellMatrix;

                if (sender == reportHeader)
                {
                    sheetCellEventArgs.zone = SheetZone.ReportHeader;
                }
                if (sender == reportFooter)
                {
                    sheetCellEventArgs.zone = SheetZone.ReportFooter;
                }
                if (sender == pageHeader)
                {
                    sheetCellEventArgs.zone = SheetZone.PageHeader;
                }
                if (sender == pageFooter)
                {
                    sheetCellEventArgs.zone = SheetZone.PageFooter;
                }

                BeforeDragMoveCell(this, sheetCellEventArgs);

                e.Cancel = sheetCellEventArgs.Cancel;
            }
        }

        /// <summary>
        /// Besides Cancel, the subscriber's EditableCellProperty is copied back into the matrix's
        /// args, so the formatting matrix receives the value a Sheet handler chose.
        /// </summary>
        private void CellMatrix_BeforeFormatCell(object sender, CellMatrixCancelFormatEventArgs e)
        {
            if (BeforeFormatCell != null)
            {
                SheetCellMatrixCancelFormatEventArgs sheetCellEventArgs = new SheetCellMatrixCancelFormatEventArgs();
                sheetCellEventArgs.cellMatrix = e.CellMatrix;

                if (sender == reportHeader)
                {
                    sheetCellEventArgs.zone = SheetZone.ReportHeader;
                }
                if (sender == reportFooter)
                {
                    sheetCellEventArgs.zone = SheetZone.ReportFooter;
                }
                if (sender == pageHeader)
                {
                    sheetCellEventArgs.zone = SheetZone.PageHeader;
                }
                if (sender == pageFooter)
                {
                    sheetCellEventArgs.zone = SheetZone.PageFooter;
                }

                BeforeFormatCell(this, sheetCellEventArgs);

                e.Cancel = sheetCellEventArgs.Cancel;
                e.editableCellProperty = sheetCellEventArgs.EditableCellProperty;
            }
        }

        /// <summary>
        /// Built the same way as BeforeAddCell, with the cell about to be removed. A subscriber
        /// setting Cancel stops the removal.
        /// </summary>
        private void CellMatrix_BeforeRemoveCell(object sender, CellMatrixCancelEventArgs e)
        {
            if (BeforeRemoveCell != null)
            {
                SheetCellMatrixCancelEventArgs sheetCellEventArgs = new SheetCellMatrixCancelEventArgs();
                sheetCellEventArgs.cell = e.Cell;
                sheetCellEventArgs.cellMatrix = e.CellMatrix;

                if (sender == reportHeader)
                {
                    sheetCellEventArgs.zone = SheetZone.ReportHeader;
                }
                if (sender == reportFooter)
                {
                    sheetCellEventArgs.zone = SheetZone.ReportFooter;
                }
                if (sender == pageHeader)
                {
                    sheetCellEventArgs.zone = SheetZone.PageHeader;
                }
                if (sender == pageFooter)
                {
                    sheetCellEventArgs.zone = SheetZone.PageFooter;
                }

                BeforeRemoveCell(this, sheetCellEventArgs);

                e.Cancel = sheetCellEventArgs.Cancel;
            }
        }

        /// <summary>
        /// The zone here is a CellZone, not a SheetZone, because SheetCellCancelEventArgs is
        /// constructed from a CellZone. The args carry no cell, only the band whose selection is
        /// about to change.
        /// </summary>
        private void CellMatrix_BeforeSelectedCellChange(object sender, CancelEventArgs e)
        {
            if (BeforeSelectedCellChange != null)
            {
                SheetCellCancelEventArgs cellEventArgs = null;

                if (sender == reportHeader)
                {
                    cellEventArgs = new SheetCellCancelEventArgs(CellZone.ReportHeader);
                }
                if (sender == reportFooter)
                {
                    cellEventArgs = new SheetCellCancelEventArgs(CellZone.ReportFooter);
                }
                if (sender == pageHeader)
                {
                    cellEventArgs = new SheetCellCancelEventArgs(CellZone.PageHeader);
                }
                if (sender == pageFooter)
                {
                    cellEventArgs = new SheetCellCancelEventArgs(CellZone.PageFooter);
                }

                BeforeSelectedCellChange(this, cellEventArgs);

                e.Cancel = cellEventArgs.Cancel;
            }
        }

        /// <summary>
        /// Keeps dataSetSheet in step with the matrices. When the sheet table exists, a cell added
        /// to any band gets a data row under the sheet's ID. The CellAdded event is raised only
        /// afterwards, so subscribers run with that row already present.
        /// </summary>
        private void CellMatrix_CellAdded(object sender, CellMatrixEventArgs e)
        {
            if (dataSetSheet.Tables.Contains(DataAccess.DataTableSheet.TableSheet))
            {
                // An empty sheet table first gets its sheet row, because the SheetID below is read
                // from row 0, and reading row 0 of an empty table throws.
                if (dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows.Count == 0)
                {
                    AddDataRowForSheet();
                }

                // found starts true and turns false at the first band that matches, so at most one
                // cell row is added for each event.
                bool found = true;

                int sheetID = Convert.ToInt32(dataSetSheet.Tables[DataAccess.DataTableSheet.TableSheet].Rows[0]["SheetID"]);

                if (found && e.CellMatrix == reportHeader)
                {
                    // The two -1 arguments and the trailing 0 are the same for every band; only
                    // the CellZone differs between the branches.
                    AddDataRowForCell(e.Cell, sheetID, -1, -1, CellZone.ReportHeader, 0);

                    found = false;
                }
                if (found && e.CellMatrix == reportFooter)
                {
                    AddDataRowForCell(e.Cell, sheetID, -1, -1, CellZone.ReportFooter, 0);

                    found = false;
                }
                if (found && e.CellMatrix == pageHeader)
                {
                    AddDataRowForCell(e.Cell, sheetID, -1, -1, CellZone.PageHeader, 0);

                    found = false;
                }
                if (found && e.CellMatrix == pageFooter)
                {
                    AddDataRowForCell(e.Cell, sheetID, -1, -1, CellZone.PageFooter, 0);

                    found = false;
                }
            }

            // The event is raised even when the sheet table is absent and no data row was added.
            // The args copy the zone, the added cell and the changed-property value from the
            // matrix's args.
            if (CellAdded != null)
            {
                SheetCellEventArgs sheetCellEventArgs = new SheetCellEventArgs();

                if (e.CellMatrix == reportHeader)
                {
                    sheetCellEventArgs.cellZone = CellZone.ReportHeader;
                }
                if (e.CellMatrix == reportFooter)
                {
                    sheetCellEventArgs.cellZone = CellZone.ReportFooter;
                }
                if (e.CellMatrix == pageHeader)
                {
                    sheetCellEventArgs.cellZone = CellZone.PageHeader;
                }
                if (e.CellMatrix == pageFooter)
                {
                    sheetCellEventArgs.cellZone = CellZone.PageFooter;
                }

                sheetCellEventArgs.cell = e.cell;
                sheetCellEventArgs.cellChangedProperty = e.cellChangedProperty;

                CellAdded(this, sheetCellEventArgs);
            }
        }

        /// <summary>
        /// Click-style notifications from cell editors carry only the zone, because the incoming
        /// EventArgs holds no cell data to pass on.
        /// </summary>
        private void CellMatrix_CellButtonClick(object sender, EventArgs e)
        {
            if (CellButtonClick != null)
            {
                SheetCellEventArgs sheetCellEventArgs = null;

                if (sender == reportHeader)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.ReportHeader);
                }
                if (sender == reportFooter)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.ReportFooter);
                }
                if (sender == pageHeader)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.PageHeader);
                }
                if (sender == pageFooter)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.PageFooter);
                }

                CellButtonClick(this, sheetCellEventArgs);
            }
        }

        /// <summary>
        /// Same zone-only relay as CellButtonClick, for checked-state changes.
        /// </summary>
        private void CellMatrix_CellCheckedChanged(object sender, EventArgs e)
        {
            if (CellCheckedChanged != null)
            {
                SheetCellEventArgs sheetCellEventArgs = null;

                if (sender == reportHeader)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.ReportHeader);
                }
                if (sender == reportFooter)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.ReportFooter);
                }
                if (sender == pageHeader)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.PageHeader);
                }
                if (sender == pageFooter)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.PageFooter);
                }

                CellCheckedChanged(this, sheetCellEventArgs);
            }
        }

        /// <summary>
        /// Runs when a matrix selects a range of columns. The shared column header is activated and
        /// given the same field range, and it is repainted if the sending matrix has focus. It can
        /// then be scrolled horizontally so the selection shows, and, separately, the whole
        /// selected region can be made visible through EnsureVisible.
        /// </summary>
        private void CellMatrix_CellColumnFieldSelected(object sender, ColumnHeaderEventArgs e)
        {
            // ColumnHeader
            columnHeader.Active = true;
            columnHeader.SetSelectedRegion(e.SelectedLeftMostFieldIndex, e.SelectedRightMostFieldIndex);

            // Sync
            CellMatrix cellMatrix = sender as CellMatrix;

            // Refresh repaints the header at once, and only when the sending matrix holds focus.
            if (cellMatrix.Focused)
            {
                columnHeader.Refresh();
            }

            // Resync
            if (e.HorizontalScrollSelectedFieldIntoView)
            {
                // The loops below compare field widths with the window width and move the scroll
                // bar one unit per pass. Each pass calls HScrollBar_Scroll because setting Value
                // raises no Scroll event. The loop conditions re-read LeftMostVisibleFieldIndex,
                // so they depend on that handler updating it.
                RectangleF viewableRectangle = GetVisibleRegion();

                // The selection starts left of the first visible field. Scrolling left happens
                // only if the selection fits in the window, the span from the first visible field
                // to the selection's right end also fits, and the bar is above 0. Each pass moves
                // one step left until the selection's left edge is visible or that span no longer
                // fits.
                if (columnHeader.SelectedLeftMostFieldIndex < columnHeader.LeftMostVisibleFieldIndex)
                {
                    // Selection is to left of viewable

                    if (
                        columnHeader.Fields.FieldWidth(columnHeader.SelectedLeftMostFieldIndex, columnHeader.SelectedRightMostFieldIndex) < viewableRectangle.Width
                        && columnHeader.Fields.FieldWidth(columnHeader.LeftMostVisibleFieldIndex, columnHeader.SelectedRightMostFieldIndex) < viewableRectangle.Width
                        && hScrollBar.Value > 0
                        )
                    {
                        do
                        {
                            hScrollBar.Value--;
                            HScrollBar_Scroll(this.hScrollBar, new ScrollEventArgs(ScrollEventType.SmallDecrement, hScrollBar.Value));
                        }
                        while (columnHeader.SelectedLeftMostFieldIndex < columnHeader.LeftMostVisibleFieldIndex && columnHeader.Fields.FieldWidth(columnHeader.LeftMostVisibleFieldIndex, columnHeader.SelectedRightMostFieldIndex) < viewableRectangle.Width);

                    }
                }

                // The selection starts right of the first visible field, and the span from the
                // first visible field to the selection's right end is wider than the window, so
                // the right end is cut off. Scrolling moves right one step at a time until the
                // span fits or the bar reaches Maximum. Example: with a window 300 wide, a span
                // 420 wide and a selection 120 wide, the bar advances until the span is no wider
                // than 300.
                if (columnHeader.SelectedLeftMostFieldIndex > columnHeader.LeftMostVisibleFieldIndex)
                {
                    // Selection is to right of viewable

                    if (
                        columnHeader.Fields.FieldWidth(columnHeader.SelectedLeftMostFieldIndex, columnHeader.SelectedRightMostFieldIndex) < viewableRectangle.Width
                        && columnHeader.Fields.FieldWidth(columnHeader.LeftMostVisibleFieldIndex, columnHeader.SelectedRightMostFieldIndex) > viewableRectangle.Width
                        && hScrollBar.Value < hScrollBar.Maximum
                        )
                    {
                        do
                        {
                            hScrollBar.Value++;
                            HScrollBar_Scroll(hScrollBar, new ScrollEventArgs(ScrollEventType.SmallDecrement, hScrollBar.Value));
                        }
                        while
                            (
                                hScrollBar.Value < hScrollBar.Maximum
                                && columnHeader.Fields.FieldWidth(columnHeader.LeftMostVisibleFieldIndex, columnHeader.SelectedRightMostFieldIndex) > viewableRectangle.Width
                            );
                    }
                }
            }

            if (e.EnsureSelectedFieldVisible)
            {
                // The region is rebuilt from the matrix's selected corners, column before row in
                // each pair, and passed to EnsureVisible with the zone of the sending matrix.
                CellMatrixRegion region = new CellMatrixRegion(cellMatrix.selectedRegionTopLeftColumnIndex, cellMatrix.selectedRegionTopLeftRowIndex, cellMatrix.selectedRegionBottomRightColumnIndex, cellMatrix.selectedRegionBottomRightRowIndex);

                if (cellMatrix == reportHeader)
                {
                    EnsureVisible(SheetZone.ReportHeader, region);
                }
                if (cellMatrix == reportFooter)
                {
                    EnsureVisible(SheetZone.ReportFooter, region);
                }
                if (cellMatrix == pageHeader)
                {
                    EnsureVisible(SheetZone.PageHeader, region);
                }
                if (cellMatrix == pageFooter)
                {
                    EnsureVisible(SheetZone.PageFooter, region);
                }
            }
        }

        /// <summary>
        /// Combo box, date picker and grid text box notifications follow the click pattern: only
        /// the zone is carried, no cell.
        /// </summary>
        private void CellMatrix_CellComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (CellComboBoxSelectedIndexChanged != null)
            {
                SheetCellEventArgs sheetCellEventArgs = null;

                if (sender == reportHeader)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.ReportHeader);
                }
                if (sender == reportFooter)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.ReportFooter);
                }
                if (sender == pageHeader)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.PageHeader);
                }
                if (sender == pageFooter)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.PageFooter);
                }

                CellComboBoxSelectedIndexChanged(this, sheetCellEventArgs);
            }
        }

        /// <summary>
        /// Same zone-only relay as the combo box handler, for date picker value changes.
        /// </summary>
        private void CellMatrix_CellDateTimePickerValueChanged(object sender, EventArgs e)
        {
            if (CellDateTimePickerValueChanged != null)
            {
                SheetCellEventArgs sheetCellEventArgs = null;

                if (sender == reportHeader)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.ReportHeader);
                }
                if (sender == reportFooter)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.ReportFooter);
                }
                if (sender == pageHeader)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.PageHeader);
                }
                if (sender == pageFooter)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.PageFooter);
                }

                CellDateTimePickerValueChanged(this, sheetCellEventArgs);
            }
        }

        /// <summary>
        /// Relays the grid text box button click with only the zone of the sending band.
        /// </summary>
        private void CellMatrix_CellGridTextBoxButtonClick(object sender, EventArgs e)
        {
            if (CellGridTextBoxButtonClick != null)
            {
                SheetCellEventArgs sheetCellEventArgs = null;

                if (sender == reportHeader)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.ReportHeader);
                }
                if (sender == reportFooter)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.ReportFooter);
                }
                if (sender == pageHeader)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.PageHeader);
                }
                if (sender == pageFooter)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.PageFooter);
                }

                CellGridTextBoxButtonClick(this, sheetCellEventArgs);
            }
        }

        /// <summary>
        /// Text changes also pass the sending band's SelectedCell, read at the moment the event is
        /// relayed, so subscribers know which cell's editor changed.
        /// </summary>
        private void CellMatrix_CellGridTextBoxTextChanged(object sender, EventArgs e)
        {
            if (CellGridTextBoxTextChanged != null)
            {
                SheetCellEventArgs sheetCellEventArgs = null;

                if (sender == reportHeader)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.ReportHeader, reportHeader.SelectedCell);
                }
                if (sender == reportFooter)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.ReportFooter, reportFooter.SelectedCell);
                }
                if (sender == pageHeader)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.PageHeader, pageHeader.SelectedCell);
                }
                if (sender == pageFooter)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.PageFooter, pageFooter.SelectedCell);
                }

                CellGridTextBoxTextChanged(this, sheetCellEventArgs);
            }
        }

        /// <summary>
        /// The key data is copied field by field into the Sheet args, Handled included. Handled is
        /// copied back afterwards, so a Sheet subscriber can mark the key as consumed for the
        /// matrix's text box.
        /// </summary>
        private void CellMatrix_CellGridTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (CellGridTextBoxKeyDown != null)
            {
                SheetCellKeyEventArgs sheetCellEventArgs = null;

                if (sender == reportHeader)
                {
                    sheetCellEventArgs = new SheetCellKeyEventArgs(CellZone.ReportHeader);
                }
                if (sender == reportFooter)
                {
                    sheetCellEventArgs = new SheetCellKeyEventArgs(CellZone.ReportFooter);
                }
                if (sender == pageHeader)
                {
                    sheetCellEventArgs = new SheetCellKeyEventArgs(CellZone.PageHeader);
                }
                if (sender == pageFooter)
                {
                    sheetCellEventArgs = new SheetCellKeyEventArgs(CellZone.PageFooter);
                }

                sheetCellEventArgs.alt = e.Alt;
                sheetCellEventArgs.control = e.Control;
                sheetCellEventArgs.handled = e.Handled;
                sheetCellEventArgs.keyCode = e.KeyCode;
                sheetCellEventArgs.keyData = e.KeyData;
                sheetCellEventArgs.keyValue = e.KeyValue;
                sheetCellEventArgs.modifiers = e.Modifiers;
                sheetCellEventArgs.shift = e.Shift;

                CellGridTextBoxKeyDown(this, sheetCellEventArgs);

                e.Handled = sheetCellEventArgs.handled;
            }
        }

        /// <summary>
        /// The selected node from the view event is passed on together with the band's zone.
        /// </summary>
        private void CellMatrix_CellGridTextBoxSelectedItemChanged(object sender, ViewEventArgs e)
        {
            if (CellGridTextBoxSelectedItemChanged != null)
            {
                SheetCellEventArgs sheetCellEventArgs = null;

                if (sender == reportHeader)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.ReportHeader, e.node);
                }
                if (sender == reportFooter)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.ReportFooter, e.node);
                }
                if (sender == pageHeader)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.PageHeader, e.node);
                }
                if (sender == pageFooter)
                {
                    sheetCellEventArgs = new SheetCellEventArgs(CellZone.PageFooter, e.node);
                }

                CellGridTextBoxSelectedItemChanged(this, sheetCellEventArgs);
            }
        }

        /// <summary>
        /// Any style change in any band's matrix refreshes the sheet-level properties through
        /// UpdateSheetProperty. The event args are not read.
        /// </summary>
        private void CellMatrix_StyleChanged(object sender, CellMatrixEventArgs e)
        {
            UpdateSheetProperty();
        }

        #endregion
    }
}
