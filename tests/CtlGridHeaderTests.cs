/*
 * Drives the grid controls the way a user would, each test in a shown form disposed at its end.
 * Modal dialogs are answered by a UI-thread timer that polls the open forms, a row-header
 * context-menu item is clicked, a cell is edited through its GridTextBox, and a GridTextBox button
 * gets a raw mouse-up. The timer must be armed before the call that opens the dialog, because that
 * call blocks until the dialog closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Windows.Forms;
using Xunit;
using Ctl = GarveVik.WinFormCtl.Windows.Forms;

namespace Tests
{
	/// <summary>
	/// What a user does with the grid's headers: sets a column width and a row height through
	/// their dialogs, and edits a cell in the grid's GridTextBox.
	/// </summary>
	public class CtlGridHeaderTests
	{
		/// <summary>
		/// Answers the next dialog of type TForm that opens: types the value into its text box and
		/// presses its accept button, as a user would.
		/// </summary>
		private static void AnswerNextDialog<TForm>(string textBoxName, string value) where TForm : Form
		{
			// A WinForms timer ticks on the UI thread, so it keeps running inside the modal
			// dialog's message loop.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// Ticks return early until the dialog is actually visible, polling every 50 ms.
				TForm dialog = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible);
				if (dialog == null)
				{
					return;
				}
				// Stopping first means a later tick cannot answer this dialog a second time or
				// answer another one.
				timer.Stop();
				dialog.Controls[textBoxName].Text = value;
				// Throws if the dialog has no AcceptButton.
				dialog.AcceptButton.PerformClick();
			};
			timer.Start();
		}

		private static MenuItem FindMenuItem(Control control, string text)
		{
			// Matches the exact menu text, including the mnemonic ampersand; First throws when no
			// item matches.
			return control.ContextMenu.MenuItems.Cast<MenuItem>().First(item => item.Text == text);
		}

		[Fact]
		public void ColumnHeaderFieldAddedAndResizedThroughWidthDialog()
		{
			using (Form form = new Form())
			{
				SimpleSheet sheet = new SimpleSheet();
				sheet.Dock = DockStyle.Fill;
				form.Controls.Add(sheet);
				form.Show();
				ColumnHeaderField field = new ColumnHeaderField("金额", 60);
				sheet.ColumnHeaderFields.Add(field);

				AnswerNextDialog<ColumnHeaderFieldWidthForm>("txtColumnWidth", "30");
				sheet.SetColumnHeaderFieldWidth();

				Assert.Same(field, sheet.ColumnHeaderFields[0]);
				// The test expects the typed millimetres converted to pixels, rounded to two
				// decimals, stored as a float.
				Assert.Equal((float)Math.Round(Fundamental.MillimeterToPixel(30.0), 2), field.Width);
			}
		}

		[Fact]
		public void RowHeightChangedThroughRowHeightDialog()
		{
			using (Form form = new Form())
			{
				Grid grid = new Grid();
				grid.Dock = DockStyle.Fill;
				grid.ShowRowHeader = true;
				form.Controls.Add(grid);
				Ctl.ColumnHeader header = new Ctl.ColumnHeader();
				grid.Header.DynamicColumnHeaders.Add(header);
				header.Fields.Add(new ColumnHeaderField("名称", 80));
				for (int i = 0; i < 3; i++)
				{
					grid.NodeRowHeaderFields.Add(new RowHeaderField(20));
				}
				form.Show();
				// Single throws unless the shown grid holds exactly one RowHeader child.
				RowHeader rowHeader = grid.Controls.OfType<RowHeader>().Single();

				AnswerNextDialog<RowHeaderFieldHeightForm>("txtRowHeight", "8");
				FindMenuItem(rowHeader, "行高(&H)").PerformClick();

				float height = (float)Math.Round(Fundamental.MillimeterToPixel(8.0), 2);
				Assert.Equal(3, grid.NodeRowHeaderFields.Count);
				// Every row field is expected to take the new height, not only the first.
				Assert.All(grid.NodeRowHeaderFields, field => Assert.Equal(height, field.Height));
			}
		}

		[Fact]
		public void CellEditedThroughGridTextBox()
		{
			using (Form form = new Form())
			{
				Grid grid = new Grid();
				grid.Dock = DockStyle.Fill;
				form.Controls.Add(grid);
				Ctl.ColumnHeader header = new Ctl.ColumnHeader();
				grid.Header.DynamicColumnHeaders.Add(header);
				header.Fields.Add(new ColumnHeaderField("名称", 120));
				header.Fields[0].ReadOnly = false;
				Node node = grid.NewNode();
				node.Spans[0][0].Value = "旧名称";
				grid.Nodes.Add(node);
				form.Show();

				// Selection must come before BeginEditNodeField, which opens the editor on the
				// selected field.
				grid.SelectFirstNode();
				grid.SelectNodeField(NodeSpanType.DynamicList, 0, 0);
				grid.BeginEditNodeField();
				GridTextBox editor = grid.View.Controls.OfType<GridTextBox>().Single();
				Assert.True(editor.Visible);
				Assert.Equal("旧名称", editor.Text);
				editor.Text = "新名称";
				// The node keeps the old value until EndEditNodeField writes the editor's text
				// back.
				grid.EndEditNodeField();

				Assert.Equal("新名称", node.Spans[0][0].Value);
			}
		}

		[Fact]
		public void GridTextBoxButtonShownOnFocusAndClicked()
		{
			// Laid out as the designer does in the business forms: the form scales its controls
			// from the 6x12 font they were designed with to the font of this machine.
			using (Form form = new Form())
			{
				// The layout is suspended so the font scaling from 6x12 applies once, after every
				// control has been added.
				form.SuspendLayout();
				GridTextBox box = new GridTextBox();
				box.BorderStyle = BorderStyle.Fixed3D;
				box.ReadOnly = true;
				box.Location = new System.Drawing.Point(80, 6);
				box.Size = new System.Drawing.Size(300, 21);
				box.Style = GridTextBoxStyle.Button;
				int clicks = 0;
				box.ButtonClick += delegate { clicks++; };
				form.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
				form.AutoScaleMode = AutoScaleMode.Font;
				form.Controls.Add(new TextBox());
				form.Controls.Add(box);
				form.ResumeLayout(false);
				form.Show();
				// The box's first child is taken as the panel that holds its inner text box and
				// button.
				Control panel = box.Controls[0];

				panel.Controls.OfType<TextBox>().Single().Focus();
				// A point 6 px inside the right edge is where the button should be. If another
				// child sits there, the cast gives null and NotNull fails.
				Button button = panel.GetChildAtPoint(new System.Drawing.Point(box.Width - 6, 8)) as Button;
				Assert.NotNull(button);
				Assert.True(button.Visible);
				// OnMouseUp is protected, so it is invoked by reflection. The test expects this
				// mouse-up alone to raise ButtonClick once.
				typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });

				Assert.Equal(1, clicks);
			}
		}
	}
}
