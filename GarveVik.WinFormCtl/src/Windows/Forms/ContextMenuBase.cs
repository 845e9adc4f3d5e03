/*
 * Builds a WinForms ContextMenu with Cut, Copy, Paste, Insert and Delete items split by two
 * separators, and turns each item's click into a public event raised with this object as sender.
 * Each of the six command items has Enabled and Visible properties that set the live MenuItem and
 * also a stored flag. BuildPredefinedMenuItems reads those flags when it creates the items, so a
 * rebuild keeps the chosen states. It first calls ClearPredefinedMenuItems to unhook and remove
 * any existing items. Derived menus add their own items to contextMenu after this constructor has
 * run, and Dispose releases the items and the menu.
 */
using System;
using System.Windows.Forms; 

namespace GarveVik.WinFormCtl.Windows.Forms
{
	#region ContextMenuBase Class

	public class ContextMenuBase: IDisposable 
	{
		// Declaration of the Predefined Items for the Context Menu
		private const string menuClearContentText = "清除内容(&N)";
		/// <summary>
		/// Item labels, where &amp; marks the following character as the access key. The separator
		/// text is a single hyphen, which WinForms draws as a divider line; it is internal so
		/// derived menus can build their own separators.
		/// </summary>
		private const string menuCutText = "剪切(&T)";
		private const string menuCopyText = "复制(&C)";
		private const string menuPasteText = "粘贴(&P)";
		private const string menuInsertText = "插入(&I)";
		private const string menuDeleteText = "删除(&D)";
		internal const string menuSeperatorText = "-";

		// Declaration the Predefined Items for the Context Menu
		internal MenuItem menuAppend;
		/// <summary>
		/// Created by BuildPredefinedMenuItems. They are internal so derived menus in the assembly
		/// can attach sub-items, as is done with Insert and Delete.
		/// </summary>
		internal MenuItem menuClearContent;
		internal MenuItem menuCut;
		internal MenuItem menuCopy;
		internal MenuItem menuDelete;
		internal MenuItem menuInsert;
		internal MenuItem menuPaste;
		internal MenuItem menuSeperator1;
		internal MenuItem menuSeperator2;

		/// <summary>
		/// Remembered Enabled and Visible states, all starting true. BuildPredefinedMenuItems
		/// copies them onto newly created items, so a state set through a property survives a
		/// rebuild.
		/// </summary>
		private bool menuClearContentEnabled = true;
		private bool menuClearContentVisible = true;
		private bool menuCutEnabled = true;
		private bool menuCutVisible = true;
		private bool menuCopyEnabled = true;
		private bool menuCopyVisible = true;
		private bool menuDeleteEnabled = true;
		private bool menuDeleteVisible = true;
		private bool menuInsertEnabled = true;
		private bool menuInsertVisible = true;
		private bool menuPasteEnabled = true;
		private bool menuPasteVisible = true;
	
		public event EventHandler ClearContentClick;
		public event EventHandler CutClick;
		public event EventHandler CopyClick;
		public event EventHandler PasteClick;
		public event EventHandler InsertClick;
		public event EventHandler DeleteClick;

		/// <summary>
		/// The WinForms menu that holds the items built here and any items added by derived menus.
		/// </summary>
		internal ContextMenu contextMenu;

		public ContextMenuBase() 
		{											
			// This must be created before BuildPredefinedMenuItems, which adds items to it and
			// would otherwise hit a null reference.
			contextMenu = new ContextMenu();
			BuildPredefinedMenuItems();
		}

		internal ContextMenu InnerContextMenu
		{
			get
			{
				return contextMenu;
			}
		}

		#region Properties

		/// <summary>
		/// Each getter below returns the live item's state, which is what the user sees. Each
		/// setter writes both the item and the stored flag so the two agree.
		/// </summary>
		public bool MenuClearContentEnabled
		{
			get
			{
				return this.menuClearContent.Enabled;
			}
			set
			{
				this.menuClearContent.Enabled = value;
				this.menuClearContentEnabled = value;
			}
		}

		public bool MenuClearContentVisible
		{
			get
			{
				return this.menuClearContent.Visible;
			}
			set
			{
				this.menuClearContent.Visible = value;
				this.menuClearContentVisible = value;
			}
		}

		public bool MenuCopyEnabled
		{
			get
			{
				return this.menuCopy.Enabled;
			}
			set
			{
				this.menuCopy.Enabled = value;
				this.menuCopyEnabled = value;
			}
		}

		public bool MenuCopyVisible
		{
			get
			{
				return this.menuCopy.Visible;
			}
			set
			{
				this.menuCopy.Visible = value;
				this.menuCopyVisible = value;
			}
		}

		public bool MenuCutEnabled
		{
			get
			{
				return this.menuCut.Enabled;
			}
			set
			{
				this.menuCut.Enabled = value;
				this.menuCutEnabled = value;
			}
		}

		public bool MenuCutVisible
		{
			get
			{
				return this.menuCut.Visible;
			}
			set
			{
				this.menuCut.Visible = value;
				this.menuCutVisible = value;
			}
		}

		public bool MenuDeleteEnabled
		{
			get
			{
				return this.menuDelete.Enabled;
			}
			set
			{
				this.menuDelete.Enabled = value;
				this.menuDeleteEnabled = value;
			}
		}

		public bool MenuDeleteVisible
		{
			get
			{
				return this.menuDelete.Visible;
			}
			set
			{
				this.menuDelete.Visible = value;
				this.menuDeleteVisible = value;
			}
		}

		public bool MenuInsertEnabled
		{
			get
			{
				return this.menuInsert.Enabled;
			}
			set
			{
				this.menuInsert.Enabled = value;
				this.menuInsertEnabled = value;
			}
		}

		public bool MenuInsertVisible
		{
			get
			{
				return this.menuInsert.Visible;
			}
			set
			{
				this.menuInsert.Visible = value;
				this.menuInsertVisible = value;
			}
		}

		public bool MenuPasteEnabled
		{
			get
			{
				return this.menuPaste.Enabled;
			}
			set
			{
				this.menuPaste.Enabled = value;
				this.menuPasteEnabled = value;
			}
		}

		public bool MenuPasteVisible
		{
			get
			{
				return this.menuPaste.Visible;
			}
			set
			{
				this.menuPaste.Visible = value;
				this.menuPasteVisible = value;
			}
		}

		/// <summary>
		/// Reads only the first separator but sets both, so the two stay equal unless something
		/// else changes them. Separators have no stored flag, so BuildPredefinedMenuItems creates
		/// them visible again.
		/// </summary>
		public bool MenuSeperatorVisible
		{
			get
			{
				return this.menuSeperator1.Visible;
			}
			set
			{
				this.menuSeperator1.Visible = value;
				this.menuSeperator2.Visible = value;
			}
		}

		#endregion

		#region Events
		
		/// <summary>
		/// Each handler below raises the matching public event only when it has subscribers. It
		/// passes this object as sender instead of the clicked MenuItem, along with a new empty
		/// EventArgs.
		/// </summary>
		private void ClearContent_Click(Object sender, System.EventArgs e)
		{
			if (ClearContentClick != null)
			{
				ClearContentClick(this, new EventArgs());
			}
		}

		private void Cut_Click(Object sender, System.EventArgs e)
		{
			if (CutClick != null)
			{
				CutClick(this, new EventArgs());
			}
		}	

		private void Copy_Click(Object sender, System.EventArgs e)
		{
			if (CopyClick != null)
			{
				CopyClick(this, new EventArgs());
			}
		}	
		
		private void Paste_Click(Object sender, System.EventArgs e)
		{
			if (PasteClick != null)
			{
				PasteClick(this, new EventArgs());
			}
		}	

		private void Insert_Click(Object sender, System.EventArgs e)
		{
			if (InsertClick != null)
			{
				InsertClick(this, new EventArgs());
			}
		}	

		private void Delete_Click(Object sender, System.EventArgs e)
		{
			if (DeleteClick != null)
			{
				DeleteClick(this, new EventArgs());
			}
		}	

		#endregion	

		#region Build and Clear Predefined Menus

		/// <summary>
		/// Creates the predefined items, applies the stored flags and adds them to contextMenu in
		/// display order.
		/// </summary>
		internal void BuildPredefinedMenuItems() 
		{
			// Clearing first means a repeat call replaces the old items instead of adding a second
			// set. On the constructor's first call every field is still null, so the clear does
			// nothing.
			ClearPredefinedMenuItems();
			
			this.menuClearContent = new MenuItem(menuClearContentText, new System.EventHandler(this.ClearContent_Click));
			this.menuClearContent.Enabled = menuClearContentEnabled;
			this.menuClearContent.Visible = menuClearContentVisible;
			this.menuCopy = new MenuItem(menuCopyText, new System.EventHandler(this.Copy_Click));
			this.menuCopy.Enabled = this.menuCopyEnabled;
			this.menuCopy.Visible = this.menuCopyVisible;
			this.menuCut = new MenuItem(menuCutText, new System.EventHandler(this.Cut_Click));
			this.menuCut.Enabled = this.menuCutEnabled;
			this.menuCut.Visible = this.menuCutVisible;
			this.menuDelete = new MenuItem(menuDeleteText, new System.EventHandler(this.Delete_Click));			
			this.menuDelete.Enabled = this.menuDeleteEnabled;
			this.menuDelete.Visible = this.menuDeleteVisible;
			this.menuInsert = new MenuItem(menuInsertText, new System.EventHandler(this.Insert_Click));			
			this.menuInsert.Enabled = this.menuInsertEnabled;
			this.menuInsert.Visible = this.menuInsertVisible;
			this.menuPaste = new MenuItem(menuPasteText, new System.EventHandler(this.Paste_Click));			
			this.menuPaste.Enabled = this.menuPasteEnabled;
			this.menuPaste.Visible = this.menuPasteVisible;
			
			this.menuSeperator1 = new MenuItem(menuSeperatorText);
			this.menuSeperator2 = new MenuItem(menuSeperatorText);

			// The resulting order is Cut, Copy, Paste, separator, Insert, Delete, separator.
			contextMenu.MenuItems.Add(this.menuCut);
			contextMenu.MenuItems.Add(this.menuCopy);
			contextMenu.MenuItems.Add(this.menuPaste);
			contextMenu.MenuItems.Add(menuSeperator1);
			contextMenu.MenuItems.Add(this.menuInsert);
			contextMenu.MenuItems.Add(this.menuDelete);
			contextMenu.MenuItems.Add(menuSeperator2);
		}

		/// <summary>
		/// Unhooks each item's click handler and takes the item out of contextMenu. Using -= with a
		/// new delegate works because delegates with the same target and method compare equal.
		/// </summary>
		internal void ClearPredefinedMenuItems() 
		{
			if (this.menuClearContent != null)
			{
				this.menuClearContent.Click -= new System.EventHandler(this.ClearContent_Click);
				this.contextMenu.MenuItems.Remove(this.menuClearContent);
			}
			if (this.menuCopy != null)
			{
				this.menuCopy.Click -= new System.EventHandler(this.Copy_Click);
				this.contextMenu.MenuItems.Remove(this.menuCopy);
			}
			if (this.menuCut != null)
			{
				this.menuCut.Click -= new System.EventHandler(this.Cut_Click);
				this.contextMenu.MenuItems.Remove(menuCut);
			}
			if (this.menuDelete != null)
			{
				this.menuDelete.Click -= new System.EventHandler(this.Delete_Click);
				contextMenu.MenuItems.Remove(this.menuDelete);
			}
			if (this.menuInsert != null)
			{
				this.menuInsert.Click -= new System.EventHandler(this.Insert_Click);
				this.contextMenu.MenuItems.Remove(this.menuInsert);
			}
			if (this.menuPaste != null)
			{
				this.menuPaste.Click -= new System.EventHandler(this.Paste_Click);
				this.contextMenu.MenuItems.Remove(this.menuPaste);
			}
			if (this.menuSeperator1 != null)
			{
				this.contextMenu.MenuItems.Remove(this.menuSeperator1);
			}
			if (this.menuSeperator2 != null)
			{
				this.contextMenu.MenuItems.Remove(this.menuSeperator2);
			}
		}			
		#endregion
		#region IDisposable Members

		/// <summary>
		/// Public entry point: it disposes managed resources and tells the runtime no finalization
		/// is needed.
		/// </summary>
		public void Dispose()
		{
			Dispose(true) ;
			GC.SuppressFinalize(this);
		}
		private bool disposed = false;
		/// <summary>
		/// Called with true, this disposes every item and then the menu itself. The disposed flag
		/// is set on both paths, so later calls do nothing.
		/// </summary>
		private	void Dispose(bool disposing)
		{
			if(!disposed)
			{
				if(disposing)
				{					
					if(menuAppend != null)
					{
						menuAppend.Dispose();
					}
					if(menuClearContent != null)
					{
						menuClearContent.Dispose();
					}
					if(menuCut != null)
					{
						menuCut.Dispose();
					}										
					if(menuCopy != null)
					{
						menuCopy.Dispose();
					}					
					if(menuDelete != null)
					{
						menuDelete.Dispose();
					}					
					if(menuInsert != null)
					{
						menuInsert.Dispose();
					}					
					if(menuPaste != null)
					{
						menuPaste.Dispose();
					}
					if(menuSeperator1 != null)
					{
						menuSeperator1.Dispose();
					}					
					if(menuSeperator2 != null)
					{
						menuSeperator2.Dispose();
					}					
					if(contextMenu != null)
					{
						contextMenu.Dispose();
					}
				}
			}
			disposed = true ;
		}

		#endregion
	}

	#endregion
}
