/*
 * Drives the grid's view through a real, shown form, as a user would: each test builds a grid,
 * most of them through NewGrid, acts on it by simulated clicks, key messages or calls into
 * non-public members, then checks values, row order and selection. Click runs the protected mouse
 * handlers by reflection, PressKey sends a key-down message through PreProcessMessage, and
 * ShownNames reads the display order by walking NextNode from the first node. Click positions
 * inside the view are computed from NodeHeight, so 1.5 row heights lands in the middle of the
 * second row.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms;
using Xunit;
using Ctl = GarveVik.WinFormCtl.Windows.Forms;

namespace Tests
{
	/// <summary>
	/// What the grid's view does for a user: it shows the rows filled through Spans, takes a value
	/// the user clicks in, sorts by a column, and moves the selection with the arrow keys.
	/// </summary>
	public class CtlViewTests
	{
		/// <summary>
		/// Windows key-down message number; PressKey puts the key code in wParam of such a message.
		/// </summary>
		private const int WM_KEYDOWN = 0x100;

		/// <summary>
		/// A grid with one dynamic column header holding a text field "名称" and a check box field
		/// "允许", filled with one row per name, as FrmRightManager fills its rights grid.
		/// </summary>
		private static Grid NewGrid(Form form, params string[] names)
		{
			Grid grid = new Grid();
			grid.Dock = DockStyle.Fill;
			grid.ShowColumnHeader = true;
			form.Controls.Add(grid);
			Ctl.ColumnHeader header = new Ctl.ColumnHeader();
			grid.Header.DynamicColumnHeaders.Add(header);
			// Spans[0] of each node belongs to this header, and its fields take the order they are
			// added here: [0] the name, [1] the check box.
			header.Fields.Add(new ColumnHeaderField("名称", 120));
			ColumnHeaderField check = new ColumnHeaderField("允许", 60);
			check.DataType = ControlDataType.Boolean;
			check.BindedControlType = BindedControlType.CheckBox;
			// Without ReadOnly false, a click on the field would not change its value.
			check.ReadOnly = false;
			header.Fields.Add(check);
			foreach (string name in names)
			{
				Node node = grid.NewNode();
				node.Spans[0][0].Value = name;
				node.Spans[0][1].Value = false;
				node.Tag = name;
				grid.Nodes.Add(node);
			}
			// Shown and pumped so that layout and pending messages are done before a test computes
			// positions or sends input.
			form.Show();
			Application.DoEvents();
			return grid;
		}

		private static void PressKey(Control control, Keys key)
		{
			Message msg = Message.Create(control.Handle, WM_KEYDOWN, (IntPtr)(int)key, IntPtr.Zero);
			// PreProcessMessage is where WinForms handles command keys such as the arrows, so the
			// view sees the key as it would from the message loop.
			control.PreProcessMessage(ref msg);
		}

		private static void Click(Control control, int x, int y)
		{
			// OnMouseDown and OnMouseUp are protected on Control; invoking them by reflection
			// still runs the control's overrides, and down then up at one point makes one left
			// click.
			MethodInfo onMouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
			MethodInfo onMouseUp = typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic);
			MouseEventArgs args = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
			onMouseDown.Invoke(control, new object[] { args });
			onMouseUp.Invoke(control, new object[] { args });
		}

		[Fact]
		public void RowsShowSpanValuesAndTakeAClickedCheckBox()
		{
			using (Form form = new Form())
			{
				form.Size = new System.Drawing.Size(400, 300);
				Grid grid = NewGrid(form, "拆迁许可证", "验收", "统计");
				Node checkedNode = null;
				grid.NodeFieldCheckedChanged += delegate (object sender, GridEventArgs e) { checkedNode = e.Node; };

				Assert.Equal(3, grid.View.VisibleNodeCount);
				Assert.Equal(new object[] { "拆迁许可证", "验收", "统计" }, ShownNames(grid));

				// A click on the check box in the second row ticks it and selects that row.
				ColumnHeaderField check = grid.Header.DynamicColumnHeaders[0].Fields[1];
				// Centre of the check box column: header left, plus the field's left within the
				// header, plus half its width; if FieldLeft(1) is 120, the width of the name
				// field, x is header left + 120 + 30.
				int x = grid.Header.DynamicColumnHeaders[0].Left + (int)grid.Header.DynamicColumnHeaders[0].Fields.FieldLeft(1) + (int)check.Width / 2;
				// Rows start at y 0 in the view, so 1.5 row heights is the middle of row 1, the
				// second row.
				int y = (int)(grid.View.NodeHeight * 1.5f);
				Click(grid.View, x, y);

				// Only the clicked row's value turns true; the first row keeps false.
				Assert.Equal(true, grid.Nodes[1].Spans[0][1].Value);
				Assert.Equal(false, grid.Nodes[0].Spans[0][1].Value);
				Assert.Same(grid.Nodes[1], checkedNode);
				Assert.Same(grid.Nodes[1], grid.SelectedNodes[0]);
			}
		}

		[Fact]
		public void RowsSortByAColumn()
		{
			using (Form form = new Form())
			{
				Grid grid = NewGrid(form, "2 受理", "3 核发", "1 收件");
				grid.Header.DynamicColumnHeaders[0].Fields[0].AllowSort = true;

				// Header 0, field 0, in the default ascending order; the leading digit decides it.
				grid.Sort(0, 0);
				Assert.Equal(new object[] { "1 收件", "2 受理", "3 核发" }, ShownNames(grid));

				// The next Sort uses the state set here, so the same call now gives the reverse
				// order.
				grid.SetSortState(SortState.Descending);
				grid.Sort(0, 0);
				Assert.Equal(new object[] { "3 核发", "2 受理", "1 收件" }, ShownNames(grid));
			}
		}

		[Fact]
		public void ClicksOnASortableColumnHeaderTurnTheOrder()
		{
			using (Form form = new Form())
			{
				Grid grid = NewGrid(form, "2 受理", "3 核发", "1 收件");
				grid.Header.DynamicColumnHeaders[0].Fields[0].AllowSort = true;
				Ctl.ColumnHeader header = grid.Header.DynamicColumnHeaders[0];

				// x 20 lies inside the 120-wide name field; each click turns the order: ascending,
				// descending, then ascending again.
				Click(header, 20, header.Height / 2);
				Assert.Equal(new object[] { "1 收件", "2 受理", "3 核发" }, ShownNames(grid));
				Click(header, 20, header.Height / 2);
				Assert.Equal(new object[] { "3 核发", "2 受理", "1 收件" }, ShownNames(grid));
				Click(header, 20, header.Height / 2);
				Assert.Equal(new object[] { "1 收件", "2 受理", "3 核发" }, ShownNames(grid));
			}
		}

		[Fact]
		public void ChildRowsStayUnderTheirParentWhenSorted()
		{
			using (Form form = new Form())
			{
				Grid grid = NewGrid(form, "2 乙", "1 甲");
				grid.Header.DynamicColumnHeaders[0].Fields[0].AllowSort = true;
				// "0 子" goes under "2 乙" and "9 子" under "1 甲", so a sort that ignored the tree
				// would put "0 子" first and "9 子" last.
				string[] children = { "0 子", "9 子" };
				for (int i = 0; i < 2; i++)
				{
					Node child = grid.NewNode();
					child.Spans[0][0].Value = children[i];
					grid.Nodes[i].Nodes.Add(child);
				}

				grid.Sort(0, 0);
				// NodesAll counts the children too, so the walk reads all four rows.
				object[] names = new object[grid.NodesAll.Count];
				Node node = grid.NodesAll[0];
				for (int i = 0; i < names.Length; i++, node = node.NextNode)
				{
					names[i] = node.Spans[0][0].Value;
				}
				// Each child follows its own parent, whatever its own name sorts to.
				Assert.Equal(new object[] { "1 甲", "9 子", "2 乙", "0 子" }, names);
			}
		}

		[Fact]
		public void FilterOnAFixedColumnKeepsTheMatchingRows()
		{
			using (Form form = new Form())
			{
				Grid grid = new Grid();
				form.Controls.Add(grid);
				Ctl.ColumnHeader header = new Ctl.ColumnHeader();
				grid.Header.FixedColumnHeaders.Add(header);
				header.Fields.Add(new ColumnHeaderField("名称", 120));
				foreach (string name in new string[] { "拆迁许可证", "验收", "统计" })
				{
					Node node = grid.NewNode();
					node.Spans[0][0].Value = name;
					grid.Nodes.Add(node);
				}
				form.Show();

				// The f prefix addresses the fixed header's span and the d prefix the dynamic
				// one's, each as [span][field].
				grid.Filter = "f[0][0] like 验收";
				Assert.Equal(1, grid.FilterValidatedNodeCount);
			}
		}

		[Fact]
		public void FilterForFalseOnABooleanColumnKeepsTheFalseRows()
		{
			using (Form form = new Form())
			{
				Grid grid = NewGrid(form, "新建", "修改", "删除");
				// One of three rows is true, so two rows match false.
				grid.Nodes[1].Spans[0][1].Value = true;

				grid.Filter = "d[0][1] = false";
				Assert.Equal(2, grid.FilterValidatedNodeCount);
			}
		}

		[Fact]
		public void ARadioButtonWithNoValueIsPaintedWithoutAMessage()
		{
			using (Form form = new Form())
			{
				Grid grid = NewGrid(form);
				grid.Header.DynamicColumnHeaders[0].Fields[1].BindedControlType = BindedControlType.GroupedRadioButton;
				// A node whose radio field holds no value.
				grid.Nodes.Add(grid.NewNode());

				// A message box shown while painting is counted and closed, and the grid hidden so
				// that it is not painted again.
				int messages = 0;
				using (Timer timer = new Timer { Interval = 50 })
				{
					timer.Tick += delegate
					{
						// Message boxes are found by their title among the open forms.
						foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Text == "View.DrawNodeFieldContent").ToArray())
						{
							messages++;
							grid.Visible = false;
							box.Close();
						}
					};
					timer.Start();
					form.Show();
					grid.View.Refresh();
					Application.DoEvents();
				}
				// Zero means the paint of the empty radio field raised no message.
				Assert.Equal(0, messages);
			}
		}

		/// <summary>
		/// The names in the order the view shows its rows: from the first row along NextNode.
		/// </summary>
		private static object[] ShownNames(Grid grid)
		{
			object[] names = new object[grid.View.VisibleNodeCount];
			Node node = grid.NodesAll[0];
			for (int i = 0; i < names.Length; i++, node = node.NextNode)
			{
				names[i] = node.Spans[0][0].Value;
			}
			return names;
		}

		[Fact]
		public void ShiftClickSelectsUpToAClickedRowWithCollapsedChildren()
		{
			using (Form form = new Form())
			{
				form.Size = new System.Drawing.Size(400, 300);
				Grid grid = NewGrid(form, "一", "二", "三", "四");
				grid.MultiSelect = true;
				Node child = grid.NewNode();
				child.Spans[0][0].Value = "二.1";
				// Collapsed before the child is added, so the child takes no row and "三" stays on
				// the third row.
				grid.Nodes[1].Expanded = false;
				grid.Nodes[1].Nodes.Add(child);
				Application.DoEvents();
				Click(grid.View, 10, (int)(grid.View.NodeHeight * 0.5f));
				Assert.Same(grid.Nodes[0], grid.SelectedNodes[0]);

				// Shift and a click on the second row, whose child is hidden, select the first two rows only.
				Ui.Set(grid.View, "shiftKeyPressed", true);
				MethodInfo setSelectedNewNode = typeof(Ctl.View).GetMethod("SetSelectedNewNode", BindingFlags.Instance | BindingFlags.NonPublic);
				setSelectedNewNode.Invoke(grid.View, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, (int)(grid.View.NodeHeight * 1.5f), 0) });

				// The anchor comes first, then the clicked row; the hidden child is not selected.
				Assert.Equal(new[] { grid.Nodes[0], grid.Nodes[1] }, grid.SelectedNodes);

				// Upwards from the last row, Shift and a click on the third row select the last two rows only.
				Click(grid.View, 10, (int)(grid.View.NodeHeight * 3.5f));
				Ui.Set(grid.View, "shiftKeyPressed", true);
				setSelectedNewNode.Invoke(grid.View, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, (int)(grid.View.NodeHeight * 2.5f), 0) });

				// From the anchor on the last row upwards: "四", then "三".
				Assert.Equal(new[] { grid.Nodes[3], grid.Nodes[2] }, grid.SelectedNodes);
			}
		}

		[Fact]
		public void FirstFieldAfterAHiddenFixedColumnIsTheDynamicOneAndEdits()
		{
			using (Form form = new Form())
			{
				Grid grid = new Grid();
				Ctl.ColumnHeader fixedHeader = new Ctl.ColumnHeader();
				grid.Header.FixedColumnHeaders.Add(fixedHeader);
				ColumnHeaderField id = new ColumnHeaderField("编号", 60);
				id.Hide = true;
				fixedHeader.Fields.Add(id);
				Ctl.ColumnHeader header = new Ctl.ColumnHeader();
				grid.Header.DynamicColumnHeaders.Add(header);
				header.Fields.Add(new ColumnHeaderField("名称", 120));
				form.Controls.Add(grid);
				Node node = grid.NewNode();
				// The fixed header's span is [0] and the dynamic one's [1].
				node.Spans[1][0].Value = "验收";
				grid.Nodes.Add(node);
				form.Show();
				Application.DoEvents();

				grid.SelectFirstNode();
				grid.SelectFirstNodeField();
				grid.BeginEditNodeField();

				// With the fixed field hidden, the first field selected and edited is the dynamic
				// header's, in Spans[1].
				Assert.Equal(0, grid.SelectedGridHeaderColumnIndex);
				Assert.Same(node.Spans[1][0], grid.SelectedNodeField);
			}
		}

		[Fact]
		public void ComboBoxOpensOnTheCellsNumber()
		{
			using (Form form = new Form())
			{
				Grid grid = NewGrid(form, "拆迁许可证");
				ColumnHeaderField level = new ColumnHeaderField("级别", 60);
				level.DataType = ControlDataType.Integer;
				level.BindedControlType = BindedControlType.ComboBox;
				// The items are decimals while the cell below holds an int.
				level.Items.AddRange(new object[] { 1m, 2m, 3m });
				Ctl.ColumnHeader header = new Ctl.ColumnHeader();
				header.Fields.Add(level);
				grid.Header.DynamicColumnHeaders.Add(header);
				// Spans[1] belongs to the second dynamic header added just above.
				grid.Nodes[0].Spans[1][0].Value = 2;
				Application.DoEvents();

				grid.SelectFirstNode();
				grid.SelectNodeField(NodeSpanType.DynamicList, 1, 0);
				grid.BeginEditNodeField();

				// Index 1 is the item 2m, the one equal to the cell's int 2.
				Assert.Equal(1, Ui.Get<ComboBox>(grid.View, "nodeFieldComboBox").SelectedIndex);
			}
		}

		[Fact]
		public void SelectionMovesWithArrowKeys()
		{
			using (Form form = new Form())
			{
				Grid grid = NewGrid(form, "一", "二", "三");
				Node selected = null;
				grid.SelectedNodeChanged += delegate (object sender, GridEventArgs e) { selected = e.Node; };
				grid.SelectFirstNode();
				Assert.Same(grid.Nodes[0], grid.SelectedNodes[0]);

				// Two Downs from row 0 reach row 2 and one Up goes back to row 1; each move keeps
				// one row selected and raises SelectedNodeChanged with it.
				PressKey(grid.View, Keys.Down);
				PressKey(grid.View, Keys.Down);
				Assert.Same(grid.Nodes[2], grid.SelectedNodes[0]);
				Assert.Same(grid.Nodes[2], selected);
				Assert.Single(grid.SelectedNodes);

				PressKey(grid.View, Keys.Up);
				Assert.Same(grid.Nodes[1], grid.SelectedNodes[0]);
				Assert.Same(grid.Nodes[1], selected);
			}
		}
	}
}
