/*
 * Builds the header of a grid control and fills its rows from a DataTable, then adjusts column
 * alignment and bulk-sets a check column. SetColumsShow creates one index column header and one
 * dynamic header whose fields line up by position with the caller's name and width arrays.
 * FillGrid then writes each DataRow into a node, addressing cells by that same field position, so
 * the header should be set up before filling. The alignment and select helpers also address fields
 * by position, in DynamicColumnHeaders[0] and in each node's Spans[0].
 */
using System;
using System.Data;
using System.Drawing;
using GarveVik.WinFormCtl.Shared;
using GarveVik.WinFormCtl.Windows.Forms;
using Brinolor.Common;

namespace Business
{
	/// <summary>
	/// GridView通用处理类
	/// </summary>
	public class GridOperate
	{
		/// <summary>
		/// 设置DataGridView的表头信息
		/// </summary>
		/// <param name="grid">DataGridView</param>
		/// <param name="sColumnsName">列名字符串数组</param>
		/// <param name="nColumnsWidth">列宽整形数组</param>
        public static void SetColumsShow(ref GarveVik.WinFormCtl.Windows.Forms.Grid grid, string[] sColumnsName, int[] nColumnsWidth, ControlDataType[] dataTypes, BindedControlType[] ctrlTypes, bool[] readOnly, bool[] isShow)
		{		
			//定义序号列属性与显示属性
            ColumnHeaderField columnField = new ColumnHeaderField();
            // The index column is read-only and 40 wide, and it is added before its caption is set
            // because Fields[0] must exist first.
            columnField.ReadOnly = true;
            columnField.Width = 40;
            grid.Header.IndexColumnHeader.Fields.Add(columnField);
            grid.Header.IndexColumnHeader.CaptionStyle = ColumnHeaderCaptionStyle.Text;
            grid.Header.IndexColumnHeader.Fields[0].Text = "序号";

            // All data columns go into DynamicColumnHeaders[0], so on a grid that already has
            // dynamic headers, the fields would join the first existing header.
            ColumnHeader oc = new ColumnHeader();
            grid.Header.DynamicColumnHeaders.Add(oc);
            grid.Header.DynamicColumnHeaders[0].CaptionStyle = ColumnHeaderCaptionStyle.Text;

            // The loop length comes from sColumnsName, so nColumnsWidth, dataTypes and any
            // non-null ctrlTypes, readOnly or isShow must be at least that long, or indexing
            // throws IndexOutOfRangeException.
            for (int i = 0; i < sColumnsName.GetLength(0); i++)
            {
                columnField = new ColumnHeaderField();
                grid.Header.DynamicColumnHeaders[0].Fields.Add(columnField);

                // A null ctrlTypes array makes every field a Text control.
                if (ctrlTypes != null)
                    grid.Header.DynamicColumnHeaders[0].Fields[i].BindedControlType = ctrlTypes[i];
                else
                    grid.Header.DynamicColumnHeaders[0].Fields[i].BindedControlType = BindedControlType.Text;

                // A null readOnly array makes every field read-only.
                if (readOnly != null)
                    grid.Header.DynamicColumnHeaders[0].Fields[i].ReadOnly = readOnly[i];
                else
                    grid.Header.DynamicColumnHeaders[0].Fields[i].ReadOnly = true;

                // isShow is inverted into Hide, so {true,false} gives Hide false, then true, and a
                // null array shows every column.
                if (isShow != null)
                    grid.Header.DynamicColumnHeaders[0].Fields[i].Hide = !isShow[i];
                else
                    grid.Header.DynamicColumnHeaders[0].Fields[i].Hide = false;

                grid.Header.DynamicColumnHeaders[0].Fields[i].Text = sColumnsName[i];
                grid.Header.DynamicColumnHeaders[0].Fields[i].Width = nColumnsWidth[i];

                grid.Header.DynamicColumnHeaders[0].Fields[i].DataType = dataTypes[i];

            }
			
		}

        /// <summary>
        /// Passes null for isShow, so every column is shown.
        /// </summary>
        public static void SetColumsShow(ref GarveVik.WinFormCtl.Windows.Forms.Grid grid, string[] sColumnsName, int[] nColumnsWidth, ControlDataType[] dataTypes, BindedControlType[] ctrlTypes, bool[] readOnly)
        {
            SetColumsShow(ref grid, sColumnsName, nColumnsWidth, dataTypes, ctrlTypes, readOnly, null);
        }

        public static void SetColumsShow(ref GarveVik.WinFormCtl.Windows.Forms.Grid grid, string[] sColumnsName, int[] nColumnsWidth, ControlDataType[] dataTypes, BindedControlType[] ctrlTypes)
        {
            // Passes null for readOnly, which then passes null for isShow, so every column is
            // read-only and shown.
            SetColumsShow(ref grid, sColumnsName, nColumnsWidth, dataTypes, ctrlTypes,null);
        }

		/// <summary>
		/// 设置DataGridView的表头信息
		/// </summary>
		/// <param name="grid">DataGridView</param>
		/// <param name="sColumnsName">列名字符串数组</param>
		/// <param name="nColumnsWidth">列宽整形数组</param>
		public static void SetColumsShow(ref GarveVik.WinFormCtl.Windows.Forms.Grid grid, string[] sColumnsName, int[] nColumnsWidth)
		{
			//定义序号列属性与显示属性
			ColumnHeaderField columnField = new ColumnHeaderField();
            columnField.ReadOnly = true;
            columnField.Width = 40;
            grid.Header.IndexColumnHeader.Fields.Add(columnField);
            // This variant uses the Block caption style. It leaves bind and data types at the
            // field defaults and makes every column read-only.
            grid.Header.IndexColumnHeader.CaptionStyle = ColumnHeaderCaptionStyle.Block;
            grid.Header.IndexColumnHeader.Fields[0].Text = "序号";

            ColumnHeader oc = new ColumnHeader();
            grid.Header.DynamicColumnHeaders.Add(oc);
            grid.Header.DynamicColumnHeaders[0].CaptionStyle = ColumnHeaderCaptionStyle.Block;

            // nColumnsWidth must be at least as long as sColumnsName.
            for (int i = 0; i < sColumnsName.GetLength(0); i++)
            {
                columnField = new ColumnHeaderField();
                grid.Header.DynamicColumnHeaders[0].Fields.Add(columnField);
                grid.Header.DynamicColumnHeaders[0].Fields[i].ReadOnly = true;
                grid.Header.DynamicColumnHeaders[0].Fields[i].Text = sColumnsName[i];
                grid.Header.DynamicColumnHeaders[0].Fields[i].Width = nColumnsWidth[i];
            }
		}

		/// <summary>
		/// 填充DataGridView
		/// </summary>
		/// <param name="grid">DataGridView</param>
		/// <param name="sBindColums">绑定的字符串数组</param>
		/// <param name="dt">数据表</param>
		public static void FillGrid(ref GarveVik.WinFormCtl.Windows.Forms.Grid grid, string[] sBindColums, DataTable dt)
		{
            grid.Clear();

            // With no rows, only the clear happens, so the selection step below is reached only
            // after at least one node was added.
            if (dt.Rows.Count > 0)
            {
                Node node = null;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The node is added before its values are set, then reached as grid.Nodes[i],
                    // which relies on row i landing at position i after the clear.
                    node = grid.NewNode();
                    grid.Nodes.Add(node);
                    // Bind entry j feeds field j of Spans[0], and an empty entry leaves that field
                    // unset, so {"Id","","Name"} fills fields 0 and 2 only.
                    for (int j = 0; j < sBindColums.GetLength(0); j++)
                    {
                        if ((sBindColums[j]) == String.Empty)
                            continue;

                        // The conversion follows the span's DataType. Boolean goes through
                        // Convert.ToBoolean, String is trimmed, Date passes the trimmed text to
                        // FormatDate2, and any other type stores the raw column value.
                        switch (grid.Nodes[i].Spans[0][j].DataType)
                        {
                            case ControlDataType.Boolean:
                                grid.Nodes[i].Spans[0][j].Value = Convert.ToBoolean(dt.Rows[i][(sBindColums[j])]);
                                break;
                            case ControlDataType.String:
                                grid.Nodes[i].Spans[0][j].Value = dt.Rows[i][(sBindColums[j])].ToString().Trim();
                                break;
                            case ControlDataType.Date:
                                grid.Nodes[i].Spans[0][j].Value = Brinolor.Common.PanConvert.DateCon.FormatDate2(dt.Rows[i][(sBindColums[j])].ToString().Trim());
                                break;
                            default:
                               grid.Nodes[i].Spans[0][j].Value=dt.Rows[i][(sBindColums[j])];
                                break;
                        }

                    }
                    // The source DataRow is kept in Tag so callers can get back the row behind a
                    // node.
                    grid.Nodes[i].Tag = dt.Rows[i];
                }
                // Selects the first node of the view after filling.
                if (grid.View.Nodes[0] != null)
                {
                    grid.View.Nodes[0].Selected = true;
                }

            }
		}
		 

		/// <summary>
		/// 设置DataGridView列的显示位置
		/// </summary>
		/// <param name="grid">DataGridView</param>
		/// <param name="colIndex">列序号数组</param>
		/// <param name="Alignment">水平位置数组</param>
		public static void SetGirdColHorizontal(ref GarveVik.WinFormCtl.Windows.Forms.Grid grid, int[] colIndex, StringAlignment[] Alignment)
		{
			// Alignment[i] goes to the field named by colIndex[i]. If that throws, for example
			// because colIndex is shorter or the index has no field, field i gets it instead. With
			// colIndex {3} and Alignment {Far}, field 3 gets Far, or field 0 if field 3 is
			// missing. An exception in the fallback is not caught.
			for(int i=0;i<Alignment.GetLength(0);i++)
			{
                try
                {
                    grid.Header.DynamicColumnHeaders[0].Fields[colIndex[i]].TextHorizontalAlignment = Alignment[i];
                }
                catch
                {
                    grid.Header.DynamicColumnHeaders[0].Fields[i].TextHorizontalAlignment = Alignment[i];
                }
			}
		}
		/// <summary>
		/// 设置grid各列的显示位置
		/// </summary>
		/// <param name="grid">grid</param>
		/// <param name="Alignment">水平位置数组</param>
        public static void SetGirdColHorizontal(ref GarveVik.WinFormCtl.Windows.Forms.Grid grid, StringAlignment[] Alignment)
		{
			// Walks every field. If Alignment is shorter than the field count, the exceptions are
			// swallowed and the remaining fields keep their current alignment.
			for(int i=0;i<grid.Header.DynamicColumnHeaders[0].Fields.Count;i++)
			{
                try
                {
                    grid.Header.DynamicColumnHeaders[0].Fields[i].TextHorizontalAlignment = Alignment[i];
                }
                catch
                {

                }
			}
		}
		/// <summary>
		/// 设置grid各列的显示位置,都以靠近方式显示
		/// </summary>
		/// <param name="grid">grid</param>
        public static void SetGirdColHorizontal(ref GarveVik.WinFormCtl.Windows.Forms.Grid grid)
		{
			// Sets every field of the first dynamic header to Near, and any exception is ignored.
			for(int i=0;i<grid.Header.DynamicColumnHeaders[0].Fields.Count;i++)
			{
                try
                {
                    grid.Header.DynamicColumnHeaders[0].Fields[i].TextHorizontalAlignment = StringAlignment.Near;
                }
                catch
                {

                }
			}
		}

        /// <summary>
        /// A null grid is ignored. Each node in View.NodesAll gets true in the given field of
        /// Spans[0], which is meant to hold a boolean check value.
        /// </summary>
        public static void SelectAllNode(ref Grid grid, int selectColumnHeaderFieldIndex)
        {
            if (grid == null) return;
            foreach (Node node in grid.View.NodesAll)
            {
                node.Spans[0][selectColumnHeaderFieldIndex].Value = true;
            }
        }
        /// <summary>
        /// Same walk as SelectAllNode, writing false instead.
        /// </summary>
        public static void SelectNoneNode(ref Grid grid, int selectColumnHeaderFieldIndex)
        {
            if (grid == null) return;
            foreach (Node node in grid.View.NodesAll)
            {
                node.Spans[0][selectColumnHeaderFieldIndex].Value = false;
            }
        }
        /// <summary>
        /// Each value is flipped through Convert.ToBoolean, so a null value counts as false and
        /// becomes true.
        /// </summary>
        public static void SelectReverseNode(ref Grid grid, int selectColumnHeaderFieldIndex)
        {
            if (grid == null) return;
            foreach (Node node in grid.View.NodesAll)
            {
                node.Spans[0][selectColumnHeaderFieldIndex].Value = !Convert.ToBoolean(node.Spans[0][selectColumnHeaderFieldIndex].Value);
            }
        }


    }
}
