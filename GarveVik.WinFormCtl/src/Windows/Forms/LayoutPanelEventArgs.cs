namespace GarveVik.WinFormCtl.Windows.Forms
{
	using System;

	/// <summary>
	/// Provides data for field-related events in the LayoutPanel class.
	/// </summary>
	public class LayoutPanelEventArgs : EventArgs
	{
		/// <summary>
		/// These fields are internal and writable within the assembly. Each constructor fills only
		/// its own group, leaving the rest null or 0.
		/// </summary>
		internal Grid grid;

		internal int gridLayoutColumnFieldIndex;

		internal int gridLayoutRowFieldIndex;

		internal LayoutPanelColumnField columnField;

		internal LayoutPanelRowField rowField;

		internal int columnFieldIndex;

		internal int rowFieldIndex;

		/// <summary>
		/// Initializes a new instance of the LayoutPanelEventArgs class.
		/// </summary>
		public LayoutPanelEventArgs(LayoutPanelColumnField field, int fieldIndex)
		{
			// With this constructor, Grid and RowField are null and all other indexes are 0.
			columnField = field;
			columnFieldIndex = fieldIndex;
		}


		/// <summary>
		/// Initializes a new instance of the LayoutPanelEventArgs class.
		/// </summary>
		public LayoutPanelEventArgs(Grid grid, int layoutColumnFieldIndex, int layoutRowFieldIndex)
		{
			// This constructor sets only the grid and its two layout indexes; ColumnField and
			// RowField stay null.
			this.grid = grid;
			gridLayoutColumnFieldIndex = layoutColumnFieldIndex;
			gridLayoutRowFieldIndex = layoutRowFieldIndex;
		}


		/// <summary>
		/// Initializes a new instance of the LayoutPanelEventArgs class.
		/// </summary>
		public LayoutPanelEventArgs(LayoutPanelRowField field, int index)
		{
			// With this constructor, Grid and ColumnField are null and all other indexes are 0.
			rowField = field;
			rowFieldIndex = index;
		}


		/// <summary>
		/// Gets the LayoutPanelColumnField for this event.
		/// </summary>
		public LayoutPanelColumnField ColumnField
		{
			get { return columnField; }
		}

		/// <summary>
		/// Gets the index of the field in the LayoutPanelColumnFields.
		/// </summary>
		public int ColumnFieldIndex
		{
			// A value of 0 is both a valid index and the unset value, so check ColumnField for
			// null to tell which constructor was used.
			get { return columnFieldIndex; }
		}


		/// <summary>
		/// Gets the Grid that is being written to when the event fires.
		/// </summary>
		public Grid Grid
		{
			get { return grid; }
		}

		/// <summary>
		/// Gets the column's index of the field in the LayoutPanel.
		/// </summary>
		public int GridLayoutColumnFieldIndex
		{
			get { return gridLayoutColumnFieldIndex; }
		}


		/// <summary>
		/// Gets the row's index of the field in the LayoutPanel.
		/// </summary>
		public int GridLayoutRowFieldIndex
		{
			get { return gridLayoutRowFieldIndex; }
		}


		/// <summary>
		/// Gets the LayoutPanelRowField for this event.
		/// </summary>
		public LayoutPanelRowField RowField
		{
			get { return rowField; }
		}


		/// <summary>
		/// Gets the index of the field in the LayoutPanelRowFields.
		/// </summary>
		public int RowFieldIndex
		{
			get { return rowFieldIndex; }
		}
	}
}
