
/*
 * Keeps the enabled state of a cell matrix's three right-click menus (the bound column's, the
 * bound row's and the matrix's own) in step with the current selection. OnSelectedRegionChanged
 * takes the event's sender and arguments, so it can be attached as a handler. Each call sets every
 * menu flag it handles again, based on three inputs: the matrix's Protected state, the locked
 * formats of the selected cells, and whether the assigned clipboard manager holds data. The
 * clipboard manager is the only state the class keeps, and it is set through the property. It
 * affects only the paste items, and only when the matrix is not protected.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// The parameterless constructor leaves the clipboard manager null, so every paste item is
    /// turned off until the property is assigned.
    /// </summary>
    public class CellMatrixSelectedRegionManager
    {
        /// <summary>
        /// 剪贴板管理类实例
        /// </summary>
        private CellMatrixClipboardManager clipboardManager;

        public CellMatrixSelectedRegionManager()
        {

        }

        /// <summary>
        /// The manager is read afresh on each selection change, so assigning a new one only affects
        /// menus on the next change; menus already updated keep their paste state.
        /// </summary>
        public CellMatrixClipboardManager CellMatrixClipboardManager
        {
            get
            {
                return clipboardManager;
            }
            set
            {
                clipboardManager = value;
            }
        }

        /// <summary>
        /// 选取区域发生改变时
        /// </summary>
        /// <param name="sender">事件消息的源</param>
        /// <param name="e">CellMatrixEventArgs的实例</param>
        public void OnSelectedRegionChanged(object sender, CellMatrixEventArgs e)
        {
            // Nothing is changed when the arguments carry no matrix or the matrix lacks a bound
            // column or row; the menus then keep whatever state an earlier call left them in.
            if (e.cellMatrix != null)
            {
                if (e.cellMatrix.BindedColumn != null && e.cellMatrix.BindedRow != null)
                {
                    // A protected matrix turns off delete, insert, resizing, cell formatting and
                    // paste on all three menus, even when the clipboard holds data; only
                    // clear-content and cut can stay on.
                    if (e.cellMatrix.Protected)
                    {
                        //列的右键菜单
                        e.cellMatrix.BindedColumn.ContextMenu.MenuDeleteEnabled = false;
                        e.cellMatrix.BindedColumn.ContextMenu.MenuInsertEnabled = false;
                        e.cellMatrix.BindedColumn.ContextMenu.MenuSetColumnWidthEnabled = false;
                        e.cellMatrix.BindedColumn.ContextMenu.MenuPasteEnabled = false;

                        //行的右键菜单
                        e.cellMatrix.BindedRow.ContextMenu.MenuDeleteEnabled = false;
                        e.cellMatrix.BindedRow.ContextMenu.MenuInsertEnabled = false;
                        e.cellMatrix.BindedRow.ContextMenu.MenuSetRowHeightEnabled = false;
                        e.cellMatrix.BindedRow.ContextMenu.MenuPasteEnabled = false;

                        //单元格的右键菜单
                        e.cellMatrix.CellMatrixContextMenu.MenuDeleteEnabled = false;
                        e.cellMatrix.CellMatrixContextMenu.MenuInsertEnabled = false;
                        e.cellMatrix.CellMatrixContextMenu.MenuSetCellFormatEnabled = false;
                        e.cellMatrix.CellMatrixContextMenu.MenuPasteEnabled = false;

                        // Clear-content and cut are enabled unless some selected
                        // cell is locked; one locked cell is enough to turn both off on every
                        // menu.
                        e.cellMatrix.BindedColumn.ContextMenu.MenuClearContentEnabled = true;
                        e.cellMatrix.BindedColumn.ContextMenu.MenuCutEnabled = true;
                        e.cellMatrix.BindedRow.ContextMenu.MenuClearContentEnabled = true;
                        e.cellMatrix.BindedRow.ContextMenu.MenuCutEnabled = true;
                        e.cellMatrix.CellMatrixContextMenu.MenuClearContentEnabled = true;
                        e.cellMatrix.CellMatrixContextMenu.MenuCutEnabled = true;
                        // Each selected cell contributes one style here; with an empty selection
                        // the loop never runs, and clear-content and cut stay enabled.
                        ReadOnlyCellStyleCollection cellStyleCollection = e.cellMatrix.GetCellStylesInSelectedRegion();
                        for (int i = 0; i < cellStyleCollection.Count; i++)
                        {
                            // Example: styles for three cells where the second is locked; at i = 1
                            // both flags go false on all three menus and the loop stops, so the
                            // third style is never inspected.
                            if (cellStyleCollection[i].Format.Locked == true)
                            {
                                //列的右键菜单
                                e.cellMatrix.BindedColumn.ContextMenu.MenuClearContentEnabled = false;
                                e.cellMatrix.BindedColumn.ContextMenu.MenuCutEnabled = false;

                                //行的右键菜单
                                e.cellMatrix.BindedRow.ContextMenu.MenuClearContentEnabled = false;
                                e.cellMatrix.BindedRow.ContextMenu.MenuCutEnabled = false;

                                //单元格的右键菜单
                                e.cellMatrix.CellMatrixContextMenu.MenuClearContentEnabled = false;
                                e.cellMatrix.CellMatrixContextMenu.MenuCutEnabled = false;

                                break;
                            }
                        }
                    }
                    else
                    {
                        //列的右键菜单
                        e.cellMatrix.BindedColumn.ContextMenu.MenuClearContentEnabled = true;
                        // An unprotected matrix turns every edit item back on, which undoes
                        // anything an earlier protected call turned off; locked cell formats are
                        // not checked on this path.
                        e.cellMatrix.BindedColumn.ContextMenu.MenuCutEnabled = true;
                        e.cellMatrix.BindedColumn.ContextMenu.MenuDeleteEnabled = true;
                        e.cellMatrix.BindedColumn.ContextMenu.MenuInsertEnabled = true;
                        e.cellMatrix.BindedColumn.ContextMenu.MenuSetColumnWidthEnabled = true;
                        // Paste needs both a clipboard manager and stored data; the row and cell
                        // menus repeat the same test, so all three menus agree.
                        if (this.clipboardManager != null && this.clipboardManager.ClipboardData != null)
                        {
                            e.cellMatrix.BindedColumn.ContextMenu.MenuPasteEnabled = true;
                        }
                        else
                        {
                            e.cellMatrix.BindedColumn.ContextMenu.MenuPasteEnabled = false;
                        }

                        //行的右键菜单
                        e.cellMatrix.BindedRow.ContextMenu.MenuClearContentEnabled = true;
                        e.cellMatrix.BindedRow.ContextMenu.MenuCutEnabled = true;
                        e.cellMatrix.BindedRow.ContextMenu.MenuDeleteEnabled = true;
                        e.cellMatrix.BindedRow.ContextMenu.MenuInsertEnabled = true;
                        e.cellMatrix.BindedRow.ContextMenu.MenuSetRowHeightEnabled = true;
                        if (this.clipboardManager != null && this.clipboardManager.ClipboardData != null)
                        {
                            e.cellMatrix.BindedRow.ContextMenu.MenuPasteEnabled = true;
                        }
                        else
                        {
                            e.cellMatrix.BindedRow.ContextMenu.MenuPasteEnabled = false;
                        }

                        //单元格的右键菜单
                        e.cellMatrix.CellMatrixContextMenu.MenuClearContentEnabled = true;
                        e.cellMatrix.CellMatrixContextMenu.MenuCutEnabled = true;
                        e.cellMatrix.CellMatrixContextMenu.MenuDeleteEnabled = true;
                        e.cellMatrix.CellMatrixContextMenu.MenuInsertEnabled = true;
                        e.cellMatrix.CellMatrixContextMenu.MenuSetCellFormatEnabled = true;
                        if (this.clipboardManager != null && this.clipboardManager.ClipboardData != null)
                        {
                            e.cellMatrix.CellMatrixContextMenu.MenuPasteEnabled = true;
                        }
                        else
                        {
                            e.cellMatrix.CellMatrixContextMenu.MenuPasteEnabled = false;
                        }
                    }
                }
            }
        }
    }
}
