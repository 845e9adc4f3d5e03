/*
 * Holds the pens, brushes and fonts that every CellMatrix shares for painting, plus two helpers
 * used around selection changes. UpdateMiscRegion first rebuilds the misc region. It then copies
 * the selected region's corner indices into the selected beginning and ending indices, may
 * collapse the mouse-down region onto the selection's top-left cell, and finally notifies column
 * and row header listeners. ValidateBeforeSelectedCellChange lets subscribers veto a change before
 * it is applied.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	public partial class CellMatrix : InnerControlBase
	{
		#region properties
		
		#region static final
		/// <summary>
		/// These are static, so each GDI+ object is created once when the class is first used and
		/// is shared by all instances.
		/// </summary>
		private static readonly Color cellBorderColor = Color.FromKnownColor(KnownColor.ControlDark);
		private static readonly Color selectedCellBorderColor = Color.FromArgb(49, 106, 197);
		private static readonly Color highLightedCellBorderColor = Color.FromArgb(49, 106, 197);
		private static readonly System.Drawing.Font formulaFont = new Font("Times New Roman", 9, FontStyle.Italic);
		/// <summary>
		/// Alpha is 0, so this brush is fully transparent and filling with it leaves the underlying
		/// pixels unchanged.
		/// </summary>
		private static readonly SolidBrush solidBrushBackground = new SolidBrush(Color.FromArgb(0, Color.FromKnownColor(KnownColor.White)));
		private static readonly SolidBrush solidBrushBlack = new SolidBrush(Color.FromKnownColor(KnownColor.Black));
		private static readonly SolidBrush solidBrushFormula = new SolidBrush(Color.FromKnownColor(KnownColor.ControlDark));
		/// <summary>
		/// Alpha 96 of 255 is roughly 38 percent opaque, so cell contents stay visible under the
		/// selection tint.
		/// </summary>
		private static readonly SolidBrush solidBrushSelection = new SolidBrush(Color.FromArgb(96, 49, 106, 197));
		private static readonly SolidBrush solidBrushCell = new SolidBrush(Color.FromKnownColor(KnownColor.WindowText));
		private static readonly SolidBrush solidBrushControl = new SolidBrush(Color.FromKnownColor(KnownColor.Control));
		private static readonly SolidBrush solidBrushControlDarkDark = new SolidBrush(Color.FromKnownColor(KnownColor.ControlDarkDark));
		private static readonly SolidBrush solidBrushWindow = new SolidBrush(Color.FromKnownColor(KnownColor.Window));
		private static readonly Pen penBlack = new Pen(Color.FromKnownColor(KnownColor.Black), 3);
		private static readonly Pen penCellBorder = new Pen(cellBorderColor);
		private static readonly Pen penHighLightedCellBorder = new Pen(highLightedCellBorderColor);
		private static readonly Pen penSelectedCellBorder = new Pen(selectedCellBorderColor);
		private static readonly Pen penWhite1 = new Pen(Color.FromKnownColor(KnownColor.White), 1);
		private static readonly Pen penWhite2 = new Pen(Color.FromKnownColor(KnownColor.White), 2);
		/// <summary>
		/// Percent50 alternates the foreground and background colours pixel by pixel, which gives a
		/// checkered stipple.
		/// </summary>
		private static readonly HatchBrush cellResizeIndicatorBrush = new HatchBrush(HatchStyle.Percent50, Color.FromKnownColor(KnownColor.Black), Color.FromKnownColor(KnownColor.Window));
		private static readonly HatchBrush dragCopyRegionBrush = new HatchBrush(HatchStyle.Percent50, Color.FromKnownColor(KnownColor.ControlDark), Color.FromKnownColor(KnownColor.Transparent));
		private static readonly HatchBrush dragCopyRegionBrushDark = new HatchBrush(HatchStyle.Percent50, Color.FromKnownColor(KnownColor.Black), Color.FromKnownColor(KnownColor.Window));
		private static readonly HatchBrush dragMoveRegionBrushDark = new HatchBrush(HatchStyle.Percent50, Color.FromKnownColor(KnownColor.Black), Color.FromKnownColor(KnownColor.Window));
		private static StringFormat stringFormatText = StringFormat.GenericDefault;
		#endregion

		#endregion

		#region Unsupport public API

		private void UpdateMiscRegion()
		{
			GenerateMiscRegion();
			//处理高亮Selected Region、MouseDown Region相关值变更记录
			if(selectedRectangleF.Width > 0 && selectedRectangleF.Height > 0)
			{
				// Reached only when the selection has positive width and height; an empty
				// selection keeps the previous beginning and ending indices.
				selectedBeginningColumnIndex = selectedRegionTopLeftColumnIndex;
				selectedBeginningRowIndex = selectedRegionTopLeftRowIndex;
				selectedEndingColumnIndex = selectedRegionBottomRightColumnIndex;
				selectedEndingRowIndex = selectedRegionBottomRightRowIndex;
			}

			// RectangleF.Contains is true only when the mouse-down rectangle lies wholly inside
			// the modified rectangle, with edges counting as inside.
			if(dragModifySelectedRegion_ModifiedRectangleF.Contains(mouseDownRectangleF)) 
			{
				mouseDownRegionTopLeftColumnIndex = selectedRegionTopLeftColumnIndex;
				mouseDownRegionTopLeftRowIndex = selectedRegionTopLeftRowIndex;
				// Bottom-right is set equal to top-left, so the mouse-down region spans exactly
				// one cell before it is regenerated.
				mouseDownRegionBottomRightColumnIndex = selectedRegionTopLeftColumnIndex;
				mouseDownRegionBottomRightRowIndex = selectedRegionTopLeftRowIndex;
				GenerateMouseDownRegion();
			}
			
			//处理高亮Selected Region的头样式变更记录
			if(CellColumnFieldSelected != null)
				CellColumnFieldSelected(this, new ColumnHeaderEventArgs(selectedBeginningColumnIndex, selectedEndingColumnIndex,false));
			// Both header events fire on every call, even when the indices did not change.
			if(CellRowFieldSelected != null)
				CellRowFieldSelected(this, new RowHeaderEventArgs(selectedBeginningRowIndex, selectedEndingRowIndex, false));
		}
		
		/// <summary>
		/// Returns true when there are no subscribers. With several handlers all sharing one
		/// CancelEventArgs, the value of Cancel after the last handler runs decides the result, so
		/// a later handler can undo an earlier veto.
		/// </summary>
		private bool ValidateBeforeSelectedCellChange()
		{
			//验证SelectedCell是否允许变更
			if(BeforeSelectedCellChange != null)
			{
				CancelEventArgs cancelEventArgs = new CancelEventArgs();
				cancelEventArgs.Cancel = false;
				BeforeSelectedCellChange(this, cancelEventArgs);
				return !cancelEventArgs.Cancel;
			}
			return true;
		}

		#endregion
	}
}
