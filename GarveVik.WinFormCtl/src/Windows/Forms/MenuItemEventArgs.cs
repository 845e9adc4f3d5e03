namespace GarveVik.WinFormCtl.Windows.Forms
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	///    Provides data for the ColumnHeaderFieldMenuItemClick event of the
	///       ColumnHeaderContextMenu class: the field whose menu item was clicked and that item.
	/// </summary>
	public class MenuItemEventArgs : EventArgs
	{
		internal ColumnHeaderField field;
		internal MenuItem menuItem;

		/// <summary>
		///    Initializes a new instance of the MenuItemEventArgs class.
		/// </summary>
		public MenuItemEventArgs(ColumnHeaderField field, MenuItem menuItem)
		{
			this.field = field;
			this.menuItem = menuItem;
		}
	}
}
