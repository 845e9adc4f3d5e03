/*
 * Holds one cut or copied region of a cell matrix and pastes it into a target matrix. Cut and copy
 * events go to OnCutCopyToClipboard, which stores the source data. Paste events go to
 * OnPasteFromClipboard, which checks the region kind and size and sets the target selection. It
 * then lets the internal protection event cancel, raises BeginPaste, rebuilds cells and styles
 * through DoPasteFromClipboard, and raises EndPaste. The stored data lasts between calls: copied
 * data stays for repeated pastes, while cut data is dropped after its paste. Disposing the manager
 * disposes the held data.
 */
using System;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	public class CellMatrixClipboardManager : IDisposable
	{
		/// <summary>
		/// Raised before any change with the target's styles and selected bounds; a handler that
		/// sets Cancel stops the paste.
		/// </summary>
		internal event System.EventHandler<CellStyleEventArgs> ValidateSelectedRegionProtection;
		/// <summary>
		/// Raised, with the caller's sender, only when the manager goes from holding nothing to
		/// holding data.
		/// </summary>
		public event System.EventHandler ClipboardFilled;
		/// <summary>
		/// Raised after cut data has been pasted and dropped.
		/// </summary>
		public event System.EventHandler ClipboardEmptied;
		/// <summary>
		/// Both paste events use this manager as sender, and their args carry no data, only the
		/// operation recorded when the data was stored.
		/// </summary>
		public event System.EventHandler<CellMatrixClipboardEventArgs> BeginPaste;
		public event System.EventHandler<CellMatrixClipboardEventArgs> EndPaste;

		/// <summary>
		/// Data from the last cut or copy; null means there is nothing to paste, and a paste
		/// returns at once in that case.
		/// </summary>
		private CellMatrixClipboardData clipboardData;
		/// <summary>
		/// Recorded together with the data and handed to the BeginPaste and EndPaste args.
		/// </summary>
		private CellMatrixClipboardOperation clipboardOperation;
		private bool disposed;

		/// <summary>
		/// Passes false so that the finalizer leaves the held data alone.
		/// </summary>
		~CellMatrixClipboardManager()
		{
			Dispose(false);
		}

		public CellMatrixClipboardManager()
		{
		}

		public CellMatrixClipboardData ClipboardData
		{
			get
			{
				return clipboardData;
			}
		}

		/// <summary>
		/// Storing the same object again does nothing. Replacing one set of data with another is
		/// silent, because ClipboardFilled fires only when the previous data was null.
		/// </summary>
		public void OnCutCopyToClipboard(object sender, CellMatrixClipboardEventArgs e)
		{
			if (clipboardData != e.clipboardData)
			{
				bool bNeedFillClipboard = clipboardData == null;
				clipboardData = e.clipboardData;
				clipboardOperation = e.ClipboardOperation;

				if (bNeedFillClipboard) if (ClipboardFilled != null) ClipboardFilled(sender, System.EventArgs.Empty);
			}
		}

		/// <summary>
		/// Pastes the held data into the matrix carried by e, anchored at that matrix's selected
		/// top-left. Each check that fails returns before any cell is changed.
		/// </summary>
		public void OnPasteFromClipboard(object sender, CellMatrixClipboardEventArgs e)
		{
			if (clipboardData == null)
			{
				return;
			}

			// A paste needs the same region kind as the copy; otherwise it shows a message box and
			// stops.
			if (clipboardData.selectedRegionType != e.clipboardData.SelectedRegionType)
			{
				System.Windows.Forms.MessageBox.Show("剪切板上的内容与要粘贴位置的格式不同！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				return;
			}

			// A whole-matrix paste always starts at row 0, column 0.
			if (e.clipboardData.SelectedRegionType == CellMatrixSelectedRegionType.EntireCellMatrix)
			{
				e.clipboardData.CellMatrix.MouseDownRegionTopLeftColumnIndex = 0;
				e.clipboardData.CellMatrix.MouseDownRegionTopLeftRowIndex = 0;
			}

			// A negative field index on the stored bounds means there is no usable source region,
			// so the paste is dropped without a message.
			if (clipboardData.TopLeftRowFieldIndex < 0
				|| clipboardData.BottomRightRowFieldIndex < 0
				|| clipboardData.TopLeftColumnFieldIndex < 0
				|| clipboardData.BottomRightColumnFieldIndex < 0)
			{
				return;
			}

			// Collapses the mouse-down region to its top-left cell.
			e.clipboardData.CellMatrix.MouseDownRegionBottomRightColumnIndex = e.clipboardData.CellMatrix.MouseDownRegionTopLeftColumnIndex;
			e.clipboardData.CellMatrix.MouseDownRegionBottomRightRowIndex = e.clipboardData.CellMatrix.MouseDownRegionTopLeftRowIndex;

            if (e.clipboardData.SelectedRegionType == CellMatrixSelectedRegionType.EntireCellMatrix)
            {
                // Grows the target's fields to the source counts. When the target is already
                // larger the difference is negative, the loops don't run, and nothing is removed.
                // For example, a source with 5 columns and a target with 3 adds two
                // ColumnHeaderField.
                int iAddFieldCount = clipboardData.CellMatrix.BindedColumn.Fields.Count - e.clipboardData.CellMatrix.BindedColumn.Fields.Count;
                int iAddRowCount = clipboardData.CellMatrix.BindedRow.Fields.Count - e.clipboardData.CellMatrix.BindedRow.Fields.Count;
                for (int i = 0; i < iAddFieldCount; i++)
                {
                    e.clipboardData.CellMatrix.BindedColumn.Fields.Add(new ColumnHeaderField());
                }
                for (int i = 0; i < iAddRowCount; i++)
                {
                    e.clipboardData.CellMatrix.BindedRow.Fields.Add(new RowHeaderField());
                }
            }
            else
            {
                // The last target row is the selected top-left plus the source span. With top-left
                // row 3 and source rows 2..5 that is 3+5-2=6, so Count must be at least 7; a Count
                // of 6 fails here. The column check below works the same way.
                if (e.clipboardData.CellMatrix.BindedRow.Fields.Count <= e.clipboardData.CellMatrix.selectedRegionTopLeftRowIndex + clipboardData.BottomRightRowFieldIndex - clipboardData.TopLeftRowFieldIndex)
                {
                    MessageBox.Show("目标区域行不足，无法进行粘贴！", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    return;
                }
                if (e.clipboardData.CellMatrix.BindedColumn.Fields.Count <= e.clipboardData.CellMatrix.selectedRegionTopLeftColumnIndex + clipboardData.BottomRightColumnFieldIndex - clipboardData.TopLeftColumnFieldIndex)
                {
                    MessageBox.Show("目标区域列不足，无法进行粘贴！", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    return;
                }
            }

			// The selection becomes a rectangle the size of the source, anchored at the target's
			// top-left.
			e.clipboardData.CellMatrix.selectedRegionBottomRightColumnIndex = e.clipboardData.CellMatrix.selectedRegionTopLeftColumnIndex + clipboardData.BottomRightColumnFieldIndex - clipboardData.TopLeftColumnFieldIndex;
			e.clipboardData.CellMatrix.selectedRegionBottomRightRowIndex = e.clipboardData.CellMatrix.selectedRegionTopLeftRowIndex + clipboardData.BottomRightRowFieldIndex - clipboardData.TopLeftRowFieldIndex;

			// Regenerated after the new bounds are set and before the styles of the selection are
			// read.
			e.clipboardData.CellMatrix.GenerateSelectedRegion();

			ReadOnlyCellStyleCollection cellStylesInSelectedRegion = e.clipboardData.CellMatrix.GetCellStylesInSelectedRegion();
			if (ValidateSelectedRegionProtection != null)
			{
				CellStyleEventArgs args = new CellStyleEventArgs();
                args.cellStyles = cellStylesInSelectedRegion;
				args.BottomRightColumnIndex = e.clipboardData.CellMatrix.selectedRegionBottomRightColumnIndex;
				args.BottomRightRowIndex = e.clipboardData.CellMatrix.selectedRegionBottomRightRowIndex;
				args.TopLeftColumnIndex = e.clipboardData.CellMatrix.selectedRegionTopLeftColumnIndex;
				args.TopLeftRowIndex = e.clipboardData.CellMatrix.selectedRegionTopLeftRowIndex;
				// The target matrix is the sender here.
				ValidateSelectedRegionProtection(e.clipboardData.CellMatrix, args);
				if (args.Cancel)
				{
					return;
				}
			}

			if (BeginPaste != null) BeginPaste(this, new CellMatrixClipboardEventArgs(null, clipboardOperation));

			DoPasteFromClipboard(e);

			// Ends the cut or copy on the source matrix, which may differ from the target.
			clipboardData.CellMatrix.DoEndCutCopy();

			if (EndPaste != null) EndPaste(this, new CellMatrixClipboardEventArgs(null, clipboardOperation));

			// Only a cut empties the clipboard, so copied data can be pasted many times while cut
			// data is pasted once. This check reads the operation stored on the data itself.
			if (clipboardData.Operation == CellMatrixClipboardOperation.Cut)
			{
				clipboardData = null;

				if (ClipboardEmptied != null) ClipboardEmptied(sender, System.EventArgs.Empty);
			}
		}

		/// <summary>
		/// Works in three ordered steps: it clears the target selection, clears the source on a
		/// cut, and then recreates cells and styles from the clipboard arrays. Clearing first
		/// leaves the target slots null, which the creation loops require.
		/// </summary>
		private void DoPasteFromClipboard(CellMatrixClipboardEventArgs e)
		{
			/// remove all pasting destination cells
			for (int i = e.clipboardData.CellMatrix.selectedRegionTopLeftRowIndex; i <= e.clipboardData.CellMatrix.selectedRegionBottomRightRowIndex; i++)
            {
                // Each removal updates both the collection and the index array so the two stay in
                // step.
                for (int j = e.clipboardData.CellMatrix.selectedRegionTopLeftColumnIndex; j <= e.clipboardData.CellMatrix.selectedRegionBottomRightColumnIndex; j++)
                {
                    if (e.clipboardData.CellMatrix.cellArray[i][j] != null)
                    {
                        e.clipboardData.CellMatrix.Cells.Remove(e.clipboardData.CellMatrix.cellArray[i][j]);
                        e.clipboardData.CellMatrix.cellArray[i][j] = null;
                    }
                    if (e.clipboardData.CellMatrix.cellStyleArray[i][j] != null)
                    {
                        e.clipboardData.CellMatrix.CellStyles.Remove(e.clipboardData.CellMatrix.cellStyleArray[i][j]);
                        e.clipboardData.CellMatrix.cellStyleArray[i][j] = null;
                    }
                }
            }

			// On a cut the live source matrix is cleared, and it can be the target matrix itself.
			// New cells are built from clipboardData.cellArray, which this step does not touch.
			if (clipboardData.Operation == CellMatrixClipboardOperation.Cut)
			{
				///remove all copying source cells
				for (int i = clipboardData.TopLeftRowFieldIndex; i <= clipboardData.BottomRightRowFieldIndex; i++)
                {
                    for (int j = clipboardData.TopLeftColumnFieldIndex; j <= clipboardData.BottomRightColumnFieldIndex; j++)
                    {
                        if (clipboardData.CellMatrix.cellArray[i][j] != null)
                        {
                            clipboardData.CellMatrix.Cells.Remove(clipboardData.CellMatrix.cellArray[i][j]);
                            clipboardData.CellMatrix.cellArray[i][j] = null;
                        }
                    }
                }
				for (int i = clipboardData.TopLeftRowFieldIndex; i <= clipboardData.BottomRightRowFieldIndex; i++)
                {
                    for (int j = clipboardData.TopLeftColumnFieldIndex; j <= clipboardData.BottomRightColumnFieldIndex; j++)
                    {
                        if (clipboardData.CellMatrix.cellStyleArray[i][j] != null)
                        {
                            clipboardData.CellMatrix.CellStyles.Remove(clipboardData.CellMatrix.cellStyleArray[i][j]);
                            clipboardData.CellMatrix.cellStyleArray[i][j] = null;
                        }
                    }
                }
			}

			/// create new cells
			for (int i = clipboardData.TopLeftRowFieldIndex; i <= clipboardData.BottomRightRowFieldIndex; i++)
            {
                // Each source slot maps to the target by the paste offset: with source top-left
                // row 2 and paste top-left row 5, source row 3 lands on row 3+5-2=6.
                for (int j = clipboardData.TopLeftColumnFieldIndex; j <= clipboardData.BottomRightColumnFieldIndex; j++)
                {
                    if (clipboardData.cellArray[i][j] != null 
						&& e.clipboardData.CellMatrix.cellArray[i + e.clipboardData.PasteTopLeftRowFieldIndex -clipboardData.TopLeftRowFieldIndex]
						[j + e.clipboardData.PasteTopLeftColumnFieldIndex - clipboardData.TopLeftColumnFieldIndex] == null)
                    {
                        // All four edges of the cell's range shift by the same offset, so a merged
                        // cell keeps its size.
                        Cell newCell = new Cell(e.clipboardData.CellMatrix.BindedColumn.Fields, e.clipboardData.CellMatrix.BindedRow.Fields,
					        e.clipboardData.CellMatrix.BindedColumn.Fields[clipboardData.cellArray[i][j].Range.LeftColumnIndex + e.clipboardData.PasteTopLeftColumnFieldIndex - clipboardData.TopLeftColumnFieldIndex],
					        e.clipboardData.CellMatrix.BindedColumn.Fields[clipboardData.cellArray[i][j].Range.RightColumnIndex + e.clipboardData.PasteTopLeftColumnFieldIndex - clipboardData.TopLeftColumnFieldIndex],
					        e.clipboardData.CellMatrix.BindedRow.Fields[clipboardData.cellArray[i][j].Range.TopRowIndex + e.clipboardData.PasteTopLeftRowFieldIndex - clipboardData.TopLeftRowFieldIndex],
					        e.clipboardData.CellMatrix.BindedRow.Fields[clipboardData.cellArray[i][j].Range.BottomRowIndex + e.clipboardData.PasteTopLeftRowFieldIndex - clipboardData.TopLeftRowFieldIndex]);
				        // A cut within the same matrix keeps the old ID, since the original was
				        // removed above. Other cases take a fresh ID, so a copy never shares an ID
				        // with a source cell that still exists.
				        if (clipboardData.Operation == CellMatrixClipboardOperation.Cut && clipboardData.CellMatrix == e.clipboardData.CellMatrix)
				        {
					        newCell.id = clipboardData.cellArray[i][j].ID;
				        }
				        else
				        {
					        newCell.id = e.clipboardData.CellMatrix.GetNewCellID();
				        }
				        if (clipboardData.cellArray[i][j].DataBind != null)
				        {
					        // DataBind goes through Copy(), unlike Tag below, which is assigned as
					        // is.
					        newCell.DataBind = clipboardData.cellArray[i][j].DataBind.Copy();
				        }
				        newCell.DataType = clipboardData.cellArray[i][j].DataType;
				        clipboardData.cellArray[i][j].Format.CopyTo(newCell.Format);
				        newCell.Tag = clipboardData.cellArray[i][j].Tag;
				        newCell.Text = clipboardData.cellArray[i][j].Text;
				        newCell.Visible = clipboardData.cellArray[i][j].Visible;
				        newCell.Compiled = clipboardData.cellArray[i][j].Compiled;
				        newCell.Type = clipboardData.cellArray[i][j].Type;
				        newCell.DataBindControlType = clipboardData.cellArray[i][j].DataBindControlType;
				        newCell.DataBindCaption = clipboardData.cellArray[i][j].DataBindCaption;
				        newCell.DataBindCaptionWidthPercentage = clipboardData.cellArray[i][j].DataBindCaptionWidthPercentage;
				
				        // Places each pasted cell after the highest tab index the target reports
				        // at that moment.
				        newCell.TabIndex = e.ClipboardData.CellMatrix.GetMaxTabIndex() + 1;
				        newCell.TabStop = clipboardData.cellArray[i][j].TabStop;
				
				        newCell.CellMatrix = e.clipboardData.CellMatrix;
				        e.clipboardData.CellMatrix.Cells.Add(newCell);
                    }
                }
            }

			/// create new cell styles
			for (int i = clipboardData.TopLeftRowFieldIndex; i <= clipboardData.BottomRightRowFieldIndex; i++)
            {
                for (int j = clipboardData.TopLeftColumnFieldIndex; j <= clipboardData.BottomRightColumnFieldIndex; j++)
                {
                    // Styles use the same mapping as cells, and only their border and format are
                    // carried over.
                    if (clipboardData.cellStyleArray[i][j] != null
						&& e.clipboardData.CellMatrix.cellStyleArray[i + e.clipboardData.PasteTopLeftRowFieldIndex -clipboardData.TopLeftRowFieldIndex]
						[j + e.clipboardData.PasteTopLeftColumnFieldIndex - clipboardData.TopLeftColumnFieldIndex] == null)
                    {
                        CellStyle newCellStyle = new CellStyle(e.clipboardData.CellMatrix.BindedColumn.Fields, e.clipboardData.CellMatrix.BindedRow.Fields,
					        e.clipboardData.CellMatrix.BindedColumn.Fields[clipboardData.cellStyleArray[i][j].Range.LeftColumnIndex + e.clipboardData.PasteTopLeftColumnFieldIndex - clipboardData.TopLeftColumnFieldIndex],
					        e.clipboardData.CellMatrix.BindedColumn.Fields[clipboardData.cellStyleArray[i][j].Range.RightColumnIndex + e.clipboardData.PasteTopLeftColumnFieldIndex - clipboardData.TopLeftColumnFieldIndex],
					        e.clipboardData.CellMatrix.BindedRow.Fields[clipboardData.cellStyleArray[i][j].Range.TopRowIndex + e.clipboardData.PasteTopLeftRowFieldIndex - clipboardData.TopLeftRowFieldIndex],
					        e.clipboardData.CellMatrix.BindedRow.Fields[clipboardData.cellStyleArray[i][j].Range.BottomRowIndex + e.clipboardData.PasteTopLeftRowFieldIndex - clipboardData.TopLeftRowFieldIndex]);
				
				        clipboardData.cellStyleArray[i][j].Border.CopyTo(newCellStyle.Border);
				        clipboardData.cellStyleArray[i][j].Format.CopyTo(newCellStyle.Format);
				        e.clipboardData.CellMatrix.CellStyles.Add(newCellStyle);
                    }
                }
            }
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The first call sets the flag, so later calls do nothing. Only an explicit Dispose, with
		/// disposing true, releases the held data.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing && clipboardData != null)
				{
					clipboardData.Dispose();
					clipboardData = null;
				}
			}
			disposed = true;
		}
	}
}
