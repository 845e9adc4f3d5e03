using System.Drawing;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Windows.Forms;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The cell matrix as a user meets it in a SimpleSheet: cells typed in and read back, a merge
	/// and its split, a copy and paste through the sheet's clipboard manager.
	/// </summary>
	public class CtlCellMatrixTests
	{
		[Fact]
		public void CellsMergeSplitCopyAndPaste()
		{
			using (Form form = new Form())
			{
				SimpleSheet sheet = new SimpleSheet();
				sheet.Size = new Size(400, 300);
				form.Controls.Add(sheet);
				for (int i = 0; i < 4; i++)
				{
					sheet.ColumnHeaderFields.Add(new ColumnHeaderField());
					sheet.RowHeaderFields.Add(new RowHeaderField());
				}
				form.Show();

				// Two cells set and read back, by name and by position (row "1", column "2").
				Cell a1 = sheet.NewCell(new CellMatrixRegion(0, 0, 0, 0));
				a1.Name = "title";
				a1.Text = "拆迁许可证";
				sheet.Cells.Add(a1);
				Cell b1 = sheet.NewCell(new CellMatrixRegion(1, 0, 1, 0));
				b1.Text = "1234.5";
				b1.Format.FormatType = FormatType.ThousandSeperatedMoney;
				sheet.Cells.Add(b1);

				Assert.Equal(2, sheet.Cells.Count);
				Assert.Same(a1, sheet.Cells["title"]);
				Assert.Same(b1, sheet.Cells["1", "2"]);
				Assert.Equal("拆迁许可证", sheet.Cells["1", "1"].Text);
				Assert.Equal("B1", b1.R1C1);
				Assert.Equal("1,234.50", b1.FormattedText);

				// Merge A1:B2 into one cell that covers all four slots.
				sheet.SetSelectedRegion(0, 0, 1, 1);
				sheet.MergeCells();
				Cell merged = sheet.Cells["1", "1"];
				Assert.Same(a1, merged);
				Assert.Single(sheet.Cells);
				Assert.Same(merged, sheet.Cells["2", "2"]);
				Assert.Equal(0, merged.Range.LeftColumnIndex);
				Assert.Equal(1, merged.Range.RightColumnIndex);
				Assert.Equal(1, merged.Range.BottomRowIndex);

				// Copy the merged block and paste it at C3: the copy is merged there as well.
				sheet.CopyCells();
				Assert.NotNull(sheet.ClipboardManager.ClipboardData);
				sheet.SetSelectedRegion(2, 2, 2, 2);
				sheet.PasteCells();
				Cell pasted = sheet.Cells["3", "3"];
				Assert.NotNull(pasted);
				Assert.NotSame(merged, pasted);
				Assert.Equal(merged.Text, pasted.Text);
				Assert.Same(pasted, sheet.Cells["4", "4"]);
				Assert.Equal(3, pasted.Range.RightColumnIndex);
				Assert.Equal(3, pasted.Range.BottomRowIndex);

				// Split the original A1:B2 again: the cell is back to A1 alone.
				CellMatrix cellMatrix = sheet.ClipboardManager.ClipboardData.CellMatrix;
				sheet.SetSelectedRegion(0, 0, 1, 1);
				cellMatrix.SplitMergedCell();
				Assert.Same(merged, sheet.Cells["1", "1"]);
				Assert.Equal(0, merged.Range.RightColumnIndex);
				Assert.Equal(0, merged.Range.BottomRowIndex);
				Assert.NotSame(merged, sheet.Cells["2", "2"]);
				Assert.Same(pasted, sheet.Cells["4", "4"]);

				form.Close();
			}
		}

		[Fact]
		public void FormatDialogAppliesWithACaptionWidthThatIsNoWholeNumber()
		{
			using (Form form = new Form())
			{
				SimpleSheet sheet = new SimpleSheet();
				sheet.Size = new Size(400, 300);
				form.Controls.Add(sheet);
				sheet.ColumnHeaderFields.Add(new ColumnHeaderField());
				sheet.RowHeaderFields.Add(new RowHeaderField());
				form.Show();
				Cell cell = sheet.NewCell(new CellMatrixRegion(0, 0, 0, 0));
				sheet.Cells.Add(cell);
				decimal width = cell.DataBindCaptionWidthPercentage;

				// 格式: 12.5 typed as the caption width, then 确定; the width stays as it was.
				CellMatrix cellMatrix = Ui.Get<CellMatrix>(sheet, "cellMatrix");
				sheet.SetSelectedRegion(0, 0, 0, 0);
				Ui.Dialog<CellMatrixForm>(sheet.FormatCells, dialog =>
				{
					Ui.Get<GridTextBox>(cellMatrix, "gridTextBoxDataBindCaptionWidth").Text = "12.5";
					Ui.Click(cellMatrix, "CellMatrixForm_btnAccept_Click");
				});
				Assert.Equal(width, cell.DataBindCaptionWidthPercentage);

				form.Close();
			}
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void EnterOnTheLastButtonCellRaisesItsClickOnlyWhenEnabled(bool enabled)
		{
			using (Form form = new Form())
			{
				SimpleSheet sheet = new SimpleSheet();
				sheet.Size = new Size(400, 300);
				sheet.Style = CellMatrixStyle.BindedControlEnabled;
				form.Controls.Add(sheet);
				sheet.ColumnHeaderFields.Add(new ColumnHeaderField());
				sheet.RowHeaderFields.Add(new RowHeaderField());
				form.Show();
				Cell button = sheet.NewCell(new CellMatrixRegion(0, 0, 0, 0));
				button.Type = CellType.Advanced;
				button.DataBindControlType = CellBindedControlType.Button;
				button.Enabled = enabled;
				sheet.Cells.Add(button);
				int clicks = 0;
				sheet.CellButtonClick += delegate { clicks++; };

				// A click on the button selects it and raises its click when it is enabled; so does
				// Enter, though no cell follows it.
				CellMatrix cellMatrix = Ui.Get<CellMatrix>(sheet, "cellMatrix");
				MouseEventArgs args = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
				Ui.Call(cellMatrix, "OnMouseDown", args);
				Ui.Call(cellMatrix, "OnMouseUp", args);
				Assert.Same(button, cellMatrix.SelectedCell);
				Assert.Equal(enabled ? 1 : 0, clicks);
				Ui.Call(cellMatrix, "OnKeyDown", new KeyEventArgs(Keys.Return));
				Assert.Equal(enabled ? 2 : 0, clicks);

				form.Close();
			}
		}
	}
}
