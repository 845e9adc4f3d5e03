/*
 * Carries either a row header with a drag position, or a range of selected field indexes with
 * flags on scrolling the selection into view. Each constructor fills only its own group, and the
 * other fields keep their defaults of null, zero and false. Handlers can only read the data, since
 * the fields are internal and the properties have no setters.
 */
using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	/// <summary>
	/// Event-specific information associated with events that are raised by the
	/// <see cref="RowHeader"/> and by the row selection of a <see cref="CellMatrix"/>.
	/// </summary>
	public class RowHeaderEventArgs : EventArgs
	{
		internal Windows.Forms.RowHeader rowHeader = null;
		/// <summary>
		/// With the index-only constructors RowHeader stays null, so a handler cannot rely on
		/// having a header.
		/// </summary>
		internal int selectedTopMostFieldIndex;//上方被选中的字段索引
		internal int selectedBottomMostFieldIndex;//下方被选中的字段索引
		internal int draggingY = 0;
		internal bool verticalScrollSelectedFieldIntoView;//当字段被选中时，滚动条是否根据被选中索引来滚动
		/// <summary>
		/// No public property exposes this flag, so only code in this assembly reads it, and only
		/// the four-argument constructor sets it.
		/// </summary>
		internal bool ensureSelectedFieldVisible = false;//是否要确保控件移动到被选中的字段处以保证字段可见.默认是false
		public RowHeaderEventArgs()
		{
		}

		public RowHeaderEventArgs(Windows.Forms.RowHeader header, int draggingY)
		{
			rowHeader = header;
			this.draggingY = draggingY;
		}

		public RowHeaderEventArgs(Windows.Forms.RowHeader header)
		{
			rowHeader = header;
		}

		public RowHeaderEventArgs(int topMostFieldIndex, int bottomMostFieldIndex)
		{
			selectedTopMostFieldIndex = topMostFieldIndex;
			selectedBottomMostFieldIndex = bottomMostFieldIndex;
		}

		/// <summary>
		/// Leaves ensureSelectedFieldVisible false.
		/// </summary>
		public RowHeaderEventArgs(int topMostFieldIndex, int bottomMostFieldIndex, bool verticalScrollSelectedFieldIntoView)
		{
			selectedTopMostFieldIndex = topMostFieldIndex;
			selectedBottomMostFieldIndex = bottomMostFieldIndex;
			this.verticalScrollSelectedFieldIntoView = verticalScrollSelectedFieldIntoView;
		}

		public RowHeaderEventArgs(int topMostFieldIndex, int bottomMostFieldIndex, bool verticalScrollSelectedFieldIntoView, bool ensureSelectedFieldVisible)
		{
			selectedTopMostFieldIndex = topMostFieldIndex;
			selectedBottomMostFieldIndex = bottomMostFieldIndex;
			this.verticalScrollSelectedFieldIntoView = verticalScrollSelectedFieldIntoView;
			this.ensureSelectedFieldVisible = ensureSelectedFieldVisible;
		}

		/// <summary>
		/// Sets the header and the range but leaves both scroll flags false and draggingY zero.
		/// </summary>
		public RowHeaderEventArgs(Windows.Forms.RowHeader header, int topMostFieldIndex, int bottomMostFieldIndex)
		{
			rowHeader = header;
			selectedTopMostFieldIndex = topMostFieldIndex;
			selectedBottomMostFieldIndex = bottomMostFieldIndex;
		}

		public Windows.Forms.RowHeader RowHeader
		{
			get
			{
				return rowHeader;
			}
		}

		public int DraggingY
		{
			get
			{
				return draggingY;
			}
		}

		public int SelectedTopMostFieldIndex
		{
			get
			{
				return selectedTopMostFieldIndex;
			}
		}

		public int SelectedBottomMostFieldIndex
		{
			get
			{
				return selectedBottomMostFieldIndex;
			}
		}

		public bool VerticalScrollSelectedFieldIntoView
		{
			get
			{
				return verticalScrollSelectedFieldIntoView;
			}
		}
	}
}
