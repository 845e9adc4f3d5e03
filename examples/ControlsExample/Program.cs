using System;
using System.Drawing;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Windows.Forms;
using ColumnHeader = GarveVik.WinFormCtl.Windows.Forms.ColumnHeader;

namespace ControlsExample
{
	/// <summary>
	/// The control library's Grid, Sheet and LayoutPanel, each filled with data, and the grid's
	/// print preview behind a button.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// A grid with a 序号 column, one header with the given captions and a node for each row.
		/// </summary>
		static Grid NewGrid(string[] captions, params object[][] rows)
		{
			Grid grid = new Grid();
			grid.Dock = DockStyle.Fill;
			grid.Header.IndexColumnHeader.Fields.Add(new ColumnHeaderField("序号", 40));
			ColumnHeader header = new ColumnHeader();
			grid.Header.DynamicColumnHeaders.Add(header);
			// Set after Add, which gives a dynamic header alphabetical captions.
			header.CaptionStyle = ColumnHeaderCaptionStyle.CustomCaption;
			foreach (string caption in captions)
			{
				header.Fields.Add(new ColumnHeaderField(caption, 100));
			}
			foreach (object[] row in rows)
			{
				Node node = grid.NewNode();
				grid.Nodes.Add(node);
				for (int i = 0; i < row.Length; i++)
				{
					node.Spans[0][i].Value = row[i];
				}
			}
			return grid;
		}

		[STAThread]
		static void Main()
		{
			Form form = new Form();
			form.Text = "GarveVik.WinFormCtl 示例";
			form.ClientSize = new Size(900, 600);

			// Grid: nodes with the permits; GridPrinting previews it.
			Grid grid = NewGrid(new string[] { "许可证号", "项目名称", "面积" },
				new object[] { "拆许2024-001", "东城区旧房拆除", 1200.5m },
				new object[] { "拆许2024-002", "西城区危房改造", 860m },
				new object[] { "拆许2024-003", "南湖小区拆迁", 2310.25m });
			grid.Dock = DockStyle.Left;
			grid.Width = 400;
			GridPrinting printing = new GridPrinting("ControlsExample", GridPrintingStyle.Standard);
			printing.Grid = grid;
			Button preview = new Button();
			preview.Text = "打印预览";
			preview.Dock = DockStyle.Top;
			preview.Click += delegate { printing.Preview(); };

			// Sheet: a title cell in the report header, a grid in the layout panel below it.
			Sheet sheet = new Sheet();
			sheet.Dock = DockStyle.Fill;
			for (int i = 0; i < 3; i++)
			{
				sheet.ColumnHeaderFields.Add(new ColumnHeaderField());
			}
			sheet.ReportHeaderRowHeaderFields.Add(new RowHeaderField());
			Cell title = sheet.NewCell(SheetZone.ReportHeader, new CellMatrixRegion(0, 0, 2, 0));
			title.Text = "拆房许可证统计表";
			sheet.ReportHeaderCells.Add(title);
			RowHeaderField gridRow = new RowHeaderField();
			sheet.GridLayoutPanelRowHeaderFields.Add(gridRow);
			gridRow.Height = 150;
			sheet.Grids.Add(NewGrid(new string[] { "区", "件数" },
				new object[] { "东城区", 12 },
				new object[] { "西城区", 7 }), 0, 0);

			// LayoutPanel: two grids side by side. Its size comes first: the columns share the
			// width it has when they are added, and later the last column takes what is left.
			LayoutPanel panel = new LayoutPanel();
			panel.Size = new Size(form.ClientSize.Width, 200);
			panel.Dock = DockStyle.Bottom;
			panel.ColumnFields.Add(new LayoutPanelColumnField());
			panel.ColumnFields.Add(new LayoutPanelColumnField());
			panel.RowFields.Add(new LayoutPanelRowField());
			panel.Controls.Add(NewGrid(new string[] { "拆迁单位", "资质" },
				new object[] { "市拆迁公司", "一级" },
				new object[] { "江滨拆除队", "二级" }), 0, 0);
			panel.Controls.Add(NewGrid(new string[] { "评估机构", "得分" },
				new object[] { "正信评估", 92 },
				new object[] { "中衡评估", 88 }), 1, 0);

			// Docking runs from the last added control to the first: button, panel, grid, sheet.
			form.Controls.Add(sheet);
			form.Controls.Add(grid);
			form.Controls.Add(panel);
			form.Controls.Add(preview);
			Application.Run(form);
		}
	}
}
