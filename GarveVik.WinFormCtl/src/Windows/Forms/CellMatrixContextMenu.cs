/*
 * Adds cell-grid commands to the base context menu. The constructor puts column and row entries
 * under the base Insert and Delete items and appends a cell-format item at the end. Each item's
 * click is raised as a public event of this object, so owners subscribe here rather than to the
 * items. The format item's properties write both the live item and a stored flag, and disposal
 * releases the items this class created.
 */
using System;
using System.Windows.Forms; 

namespace GarveVik.WinFormCtl.Windows.Forms
{
	#region CellMatrixContextMenu Class

	public class CellMatrixContextMenu : ContextMenuBase, IDisposable
	{
		/// <summary>
		/// Labels for the items built here; the character after &amp; is the keyboard access key.
		/// The Insert and Delete sub-items share the same text because their parent item tells them
		/// apart.
		/// </summary>
		private	String menuInsertColumnText = "整列(&C)";
		private	String menuInsertRowText = "整行(&R)";
		private	String menuDeleteColumnText = "整列(&C)";
		private	String menuDeleteRowText = "整行(&R)";
		private	String menuSetCellFormatText = "设置单元格格式(&F)...";

		// Declarations the Predefined Items for the Context Menu
		private MenuItem menuDeleteColumn;
		private MenuItem menuDeleteRow;
		private MenuItem menuInsertColumn;
		private MenuItem menuInsertRow;
		private MenuItem menuSetCellFormat;

		/// <summary>
		/// Starting state copied onto the format item in the constructor; the property setters keep
		/// these in step with the item afterwards.
		/// </summary>
		private bool menuSetCellFormatEnabled = true;
		private bool menuSetCellFormatVisible = true;

		public event EventHandler InsertCellAndMoveBelowCellClick;
		public event EventHandler InsertCellAndMoveRightCellClick;
		public event EventHandler InsertColumnClick;
		public event EventHandler InsertRowClick;
		public event EventHandler DeleteCellAndMoveRightCellClick;
		public event EventHandler DeleteCellAndMoveBelowCellClick;
		public event EventHandler DeleteColumnClick;
		public event EventHandler DeleteRowClick;
		public event EventHandler SetCellFormatClick;

		/// <summary>
		/// base() runs first and creates contextMenu, menuInsert and menuDelete, which must exist
		/// before the sub-items are attached below.
		/// </summary>
		public CellMatrixContextMenu() : base()
		{		
			this.menuDeleteColumn = new MenuItem(menuDeleteColumnText, new System.EventHandler(this.DeleteColumn_Click));			
			this.menuDeleteRow = new MenuItem(menuDeleteRowText, new System.EventHandler(this.DeleteRow_Click));			
			this.menuInsertColumn = new MenuItem(menuInsertColumnText, new System.EventHandler(this.InsertColumn_Click));
			this.menuInsertRow = new MenuItem(menuInsertRowText, new System.EventHandler(this.InsertRow_Click));
				
			// Adding children makes Insert and Delete open submenus holding the column and row
			// choices.
			this.menuDelete.MenuItems.Add(this.menuDeleteColumn);
			this.menuDelete.MenuItems.Add(this.menuDeleteRow);
			this.menuInsert.MenuItems.Add(this.menuInsertColumn);
			this.menuInsert.MenuItems.Add(this.menuInsertRow);

			this.menuSetCellFormat = new MenuItem(menuSetCellFormatText,new System.EventHandler(this.SetCellFormat_Click));
			this.menuSetCellFormat.Enabled = menuSetCellFormatEnabled;
			this.menuSetCellFormat.Visible = menuSetCellFormatVisible;

			// The base has already added Cut, Copy, Paste, a separator, Insert, Delete and a
			// second separator, so this item lands last, after that separator.
			contextMenu.MenuItems.Add(this.menuSetCellFormat);
		}

		#region Properties

		/// <summary>
		/// The getter reports the live item's state; the setter changes the item and the stored
		/// flag together.
		/// </summary>
		public bool MenuSetCellFormatEnabled
		{
			get
			{
				return this.menuSetCellFormat.Enabled;
			}
			set
			{
				this.menuSetCellFormat.Enabled = value;
				this.menuSetCellFormatEnabled = value;
			}
		}

		public bool MenuSetCellFormatVisible
		{
			get
			{
				return this.menuSetCellFormat.Visible;
			}
			set
			{
				this.menuSetCellFormat.Visible = value;
				this.menuSetCellFormatVisible = value;
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Each handler below relays a menu click as this class's own event. It skips the call when
		/// nobody has subscribed, and it passes this object as sender, not the clicked item, with a
		/// fresh empty EventArgs.
		/// </summary>
		private void InsertCellAndMoveBelowCell_Click(Object sender, System.EventArgs e)
		{	
			if (InsertCellAndMoveBelowCellClick != null)
			{
				InsertCellAndMoveBelowCellClick(this, new EventArgs());
			}
		}

		private void InsertCellAndMoveRightCell_Click(Object sender, System.EventArgs e)
		{	
			if (InsertCellAndMoveRightCellClick != null)
			{
				InsertCellAndMoveRightCellClick(this, new EventArgs());
			}
		}

		private void InsertColumn_Click(Object sender, System.EventArgs e)
		{	
			if (InsertColumnClick != null)
			{
				InsertColumnClick(this, new EventArgs());
			}
		}

		private void InsertRow_Click(Object sender, System.EventArgs e)
		{	
			if (InsertRowClick != null)
			{
				InsertRowClick(this, new EventArgs());
			}
		}

		private void DeleteCellAndMoveRightCell_Click(Object sender, System.EventArgs e)
		{	
			if (DeleteCellAndMoveRightCellClick != null)
			{
				DeleteCellAndMoveRightCellClick(this, new EventArgs());
			}
		}

		private void DeleteCellAndMoveBelowCell_Click(Object sender, System.EventArgs e)
		{	
			if (DeleteCellAndMoveBelowCellClick != null)
			{
				DeleteCellAndMoveBelowCellClick(this, new EventArgs());
			}
		}

		private void DeleteColumn_Click(Object sender, System.EventArgs e)
		{	
			if (DeleteColumnClick != null)
			{
				DeleteColumnClick(this, new EventArgs());
			}
		}

		private void DeleteRow_Click(Object sender, System.EventArgs e)
		{	
			if (DeleteRowClick != null)
			{
				DeleteRowClick(this, new EventArgs());
			}
		}

		private void SetCellFormat_Click(Object sender, System.EventArgs e)
		{
			if (SetCellFormatClick != null)
			{
				SetCellFormatClick(this, new EventArgs());
			}
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Hides the base Dispose. Because the class lists IDisposable again, a call through an
		/// IDisposable reference reaches this method, while a call through a ContextMenuBase
		/// reference reaches the base version.
		/// </summary>
		public new void Dispose()
		{
			Dispose(true) ;
			GC.SuppressFinalize(this);
		}
		private bool disposed = false;
		/// <summary>
		/// Called with true, this disposes the five items created in the constructor; the disposed
		/// flag turns later calls into no-ops.
		/// </summary>
		private	void Dispose(bool disposing)
		{
			if(!disposed)
			{
				if(disposing)
				{					
					if(menuInsertColumn != null)
					{
						menuInsertColumn.Dispose();
					}					
					if(menuInsertRow != null)
					{
						menuInsertRow.Dispose();
					}					
					if(menuDeleteColumn != null)
					{
						menuDeleteColumn.Dispose();
					}					
					if(menuDeleteRow != null)
					{
						menuDeleteRow.Dispose();
					}
					if(menuSetCellFormat != null)
					{
						menuSetCellFormat.Dispose();
					}
				}
			}
			disposed = true ;
		}

		#endregion
	}

	#endregion
}
