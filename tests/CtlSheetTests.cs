using System.Drawing;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Windows.Forms;
using Xunit;
using Ctl = GarveVik.WinFormCtl.Windows.Forms;

namespace Tests
{
	/// <summary>
	/// The Sheet as a caller uses it: a grid placed in its layout panel and filled, a column
	/// removal that a handler may refuse, and the layout panel placing its grids by its fields.
	/// </summary>
	public class CtlSheetTests
	{
		[Fact]
		public void SheetHoldsAGridWhoseCellsAreSetAndReadBack()
		{
			using (Form form = new Form())
			{
				Sheet sheet = new Sheet();
				sheet.Size = new Size(600, 400);
				form.Controls.Add(sheet);
				for (int i = 0; i < 3; i++)
				{
					sheet.ColumnHeaderFields.Add(new ColumnHeaderField());
				}
				sheet.ReportHeaderRowHeaderFields.Add(new RowHeaderField());
				RowHeaderField gridRow = new RowHeaderField();
				sheet.GridLayoutPanelRowHeaderFields.Add(gridRow);
				gridRow.Height = 200;

				// A title cell in the report header, read back by its address.
				Cell title = sheet.NewCell(SheetZone.ReportHeader, new CellMatrixRegion(0, 0, 2, 0));
				title.Text = "拆房许可证统计表";
				sheet.ReportHeaderCells.Add(title);
				Assert.Same(title, sheet.ReportHeaderCells["1", "3"]);

				// A grid with two columns in the first slot of the layout panel.
				Grid grid = new Grid();
				grid.Dock = DockStyle.Fill;
				Ctl.ColumnHeader columns = new Ctl.ColumnHeader();
				grid.Header.DynamicColumnHeaders.Add(columns);
				foreach (string caption in new string[] { "项目名称", "面积" })
				{
					ColumnHeaderField field = new ColumnHeaderField();
					columns.Fields.Add(field);
					field.Text = caption;
				}
				sheet.Grids.Add(grid, 0, 0);
				Assert.Same(grid, sheet.Grids[0, 0]);
				Assert.Null(sheet.Grids[1, 0]);
				Assert.Same(sheet, grid.Parent.Parent);
				form.Show();

				for (int i = 0; i < 3; i++)
				{
					Node node = grid.NewNode();
					grid.Nodes.Add(node);
					node.Spans[0][0].Value = "项目" + (i + 1);
					node.Spans[0][1].Value = 100m * (i + 1);
				}

				Grid held = sheet.Grids[0, 0];
				Assert.Equal(3, held.Nodes.Count);
				Assert.Equal("项目2", held.Nodes[1].Spans[0][0].Value);
				Assert.Equal(300m, System.Convert.ToDecimal(held.Nodes[2].Spans[0][1].Value));
				Assert.Equal("拆房许可证统计表", sheet.ReportHeaderCells["1", "1"].Text);

				form.Close();
			}
		}

		[Fact]
		public void RemovingAColumnHeaderFieldAsksFirstAndACancelKeepsIt()
		{
			using (Form form = new Form())
			{
				Sheet sheet = new Sheet();
				form.Controls.Add(sheet);
				for (int i = 0; i < 4; i++)
				{
					sheet.ColumnHeaderFields.Add(new ColumnHeaderField());
				}
				form.Show();

				ColumnHeaderField last = sheet.ColumnHeaderFields[3];
				int asked = 0;
				bool refuse = true;
				sheet.BeforeRemoveColumnHeaderField += delegate(object sender, SheetColumnHeaderCancelEventArgs e)
				{
					asked++;
					Assert.Same(last, e.Field);
					Assert.Equal(3, e.FieldIndex);
					e.Cancel = refuse;
				};

				sheet.ColumnHeaderFields.Remove(last);
				Assert.Equal(1, asked);
				Assert.Equal(4, sheet.ColumnHeaderFields.Count);
				Assert.Same(last, sheet.ColumnHeaderFields[3]);

				refuse = false;
				sheet.ColumnHeaderFields.Remove(last);
				Assert.Equal(2, asked);
				Assert.Equal(3, sheet.ColumnHeaderFields.Count);
				Assert.DoesNotContain(last, sheet.ColumnHeaderFields);

				form.Close();
			}
		}

		[Fact]
		public void AColumnInsertedBetweenCellsOfOtherFontSizesGetsNoStyle()
		{
			using (Form form = new Form())
			{
				Sheet sheet = new Sheet();
				form.Controls.Add(sheet);
				for (int i = 0; i < 2; i++)
				{
					sheet.ColumnHeaderFields.Add(new ColumnHeaderField());
				}
				sheet.ReportHeaderRowHeaderFields.Add(new RowHeaderField());
				form.Show();

				CellStyle left = sheet.NewCellStyle(SheetZone.ReportHeader, new CellMatrixRegion(0, 0, 0, 0));
				sheet.ReportHeaderCellStyles.Add(left);
				CellStyle right = sheet.NewCellStyle(SheetZone.ReportHeader, new CellMatrixRegion(1, 0, 1, 0));
				right.Format.FontSize = 12;
				sheet.ReportHeaderCellStyles.Add(right);

				// Only neighbours alike in border and format pass their style on to a column put between them.
				sheet.ColumnHeaderFields.Insert(1, new ColumnHeaderField());
				Assert.Equal(3, sheet.ColumnHeaderFields.Count);
				Assert.Equal(2, sheet.ReportHeaderCellStyles.Count);

				form.Close();
			}
		}

		[Fact]
		public void LayoutPanelPlacesItsGridsByItsColumnAndRowFields()
		{
			using (Form form = new Form())
			{
				form.ClientSize = new Size(500, 400);
				LayoutPanel panel = new LayoutPanel();
				panel.SetBounds(0, 0, 400, 300);
				form.Controls.Add(panel);
				panel.ColumnFields.Add(new LayoutPanelColumnField());
				panel.ColumnFields.Add(new LayoutPanelColumnField());
				panel.RowFields.Add(new LayoutPanelRowField());
				panel.RowFields.Add(new LayoutPanelRowField());
				Grid[,] grids = new Grid[2, 2];
				for (int column = 0; column < 2; column++)
				{
					for (int row = 0; row < 2; row++)
					{
						grids[column, row] = new Grid();
						grids[column, row].Dock = DockStyle.Fill;
						panel.Controls.Add(grids[column, row], column, row);
					}
				}
				form.Show();

				Assert.Equal(4, panel.Controls.Count);
				Assert.Same(grids[1, 0], panel.Controls[1, 0]);
				Assert.Same(panel, grids[1, 1].Parent);

				// Two columns share the width; each grid keeps half the padding (2) off the border
				// between them.
				Assert.Equal(200, panel.ColumnFields[0].Width);
				Assert.Equal(200, panel.ColumnFields[1].Width);
				Assert.Equal(new Rectangle(0, 0, 198, grids[0, 0].Height), grids[0, 0].Bounds);
				Assert.Equal(202, grids[1, 0].Left);
				Assert.Equal(198, grids[1, 0].Width);
				// The second row lies below the first, and a row's grids share its top and height.
				Assert.True(grids[0, 1].Top > grids[0, 0].Bottom);
				Assert.Equal(grids[0, 1].Bounds.Y, grids[1, 1].Bounds.Y);
				Assert.Equal(grids[0, 1].Height, grids[1, 1].Height);

				// A narrower first column: the last column takes the rest, its grids follow.
				panel.ColumnFields[0].Width = 100;
				Assert.Equal(300, panel.ColumnFields[1].Width);
				Assert.Equal(98, grids[0, 1].Width);
				Assert.Equal(102, grids[1, 1].Left);
				Assert.Equal(298, grids[1, 1].Width);

				// A lower first row: the second row's grids move up and grow.
				int firstRowHeight = grids[0, 0].Height;
				int secondRowTop = grids[0, 1].Top;
				int secondRowHeight = grids[0, 1].Height;
				panel.RowFields[0].Height = 100;
				Assert.Equal(firstRowHeight - 50, grids[1, 0].Height);
				Assert.True(grids[0, 1].Top < secondRowTop);
				Assert.True(grids[0, 1].Height > secondRowHeight);
				Assert.Equal(grids[0, 1].Top, grids[1, 1].Top);

				form.Close();
			}
		}
	}
}
