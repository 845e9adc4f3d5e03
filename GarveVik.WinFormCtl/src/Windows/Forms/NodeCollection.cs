/*
 * Keeps the ordered child nodes of one Node and raises the events a view uses to follow changes to
 * them. Add, AddRange and the Insert overloads attach each new node to Parent, set its level one
 * below Level and hide it when Parent is collapsed. The remove paths detach whole subtrees,
 * deepest nodes first. Each change raises an internal event and, when Parent has CollectChild set,
 * asks Parent to recompute its numerical fields. The dialog form and the two event-argument
 * classes share the file but not this state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	/// <summary>
	/// Level and Parent are read only when a node is added or inserted, so changing them later does
	/// not update nodes already in the list.
	/// </summary>
	public class NodeCollection : IList<Node> , ICollection<Node> , IEnumerable<Node> , IEnumerable, IDisposable
	{
		internal event EventHandler NodeCleared;
		internal event EventHandler<ViewEventArgs> NodeAdded;
		internal event EventHandler<ViewEventArgs> NodeInserted;
		internal event EventHandler<ViewEventArgs> NodeRemoved;
		internal event EventHandler<ViewEventArgs> BeginLoad;
		internal event EventHandler EndLoad;
		private int level = 0;
		private Node parent = null;
		private ArrayList list;
		internal NodeCollection()
		{
			list = new ArrayList();
		}
		/// <summary>
		/// The finalizer path only marks the collection disposed; the list and Parent are released
		/// only by an explicit Dispose.
		/// </summary>
		~NodeCollection()
		{
			Dispose(false);
		}
		public int Level
		{
			get
			{
				return level;
			}
			set
			{
				level = value;
			}
		}
		public Node Parent
		{
			get
			{
				return parent;
			}
			set
			{
				parent = value;
			}
		}
		/// <summary>
		/// Returns the position ArrayList assigned, which is the old Count: adding to a collection
		/// of 3 returns 3, and the node's level becomes Level + 1. NodeAdded fires after parent,
		/// visibility and level are set, so handlers see a fully attached node.
		/// </summary>
		public int Add(Node item)
		{
			 int index = list.Add(item);
			if (Parent != null)
			{
				item.SetParent(Parent);
				item.Hide = !Parent.Expanded;
			};
			item.SetLevel(Level + 1);
			if (this.NodeAdded != null)
			{
				this.NodeAdded(this, new ViewEventArgs(item));
			}
			if (Parent != null && Parent.CollectChild == true)
			{
				Parent.PerformNumericalNodeFieldChanged(null, 0, 0);
			}
			return index;
		}
		/// <summary>
		/// Fires BeginLoad with Parent before the batch and EndLoad after it. NodeAdded still fires
		/// for each node, but Parent recomputes only once for the whole batch. Returns the index of
		/// the last node added, or 0 for an empty array. A null array throws after BeginLoad has
		/// fired.
		/// </summary>
		public int AddRange(Node[] array)
		{
			int index = 0;
			if (this.BeginLoad != null)
			{
				this.BeginLoad(this, new ViewEventArgs(Parent));
			}

			for (int i = 0; i < array.Length; i++)
			{
				index = list.Add(array[i]);
				if (Parent != null)
				{
					array[i].SetParent(Parent);
					array[i].Hide = !Parent.Expanded;
				};
				array[i].SetLevel(Level + 1);
				if (this.NodeAdded != null)
				{
					this.NodeAdded(this,new ViewEventArgs(array[i]));
				}
			}
			if (this.EndLoad != null)
			{
				this.EndLoad(this, new System.EventArgs());
			}
			if (Parent != null && Parent.CollectChild == true)
			{
				Parent.PerformNumericalNodeFieldChanged(null, 0, 0);
			}
			return index;
		}
		/// <summary>
		/// Walks backwards because each ClearNode ends in Remove, which shrinks the list; a forward
		/// index would skip every other node. NodeRemoved therefore fires for every descendant,
		/// deepest first, before the final list.Clear and the single NodeCleared.
		/// </summary>
		public void Clear()
		{
			for (int i = list.Count - 1; i >= 0; i--)
			{                
				ClearNode(this[i]);                
			}
			list.Clear();
			if (this.NodeCleared != null)
			{
				this.NodeCleared(this,new System.EventArgs());
			}
		}

		/// <summary>
		/// Works depth-first: the children of item are emptied from their own collection before
		/// item is removed from this one. Each node is thus removed by the collection that holds it
		/// and raises NodeRemoved there. Remove then walks item.Nodes again and finds it already
		/// empty.
		/// </summary>
		private void ClearNode(Node item)
		{          
				if (item.Nodes.Count == 0)
				{
                    Remove(item);
					return;
				}				
				for (int j = item.Nodes.Count - 1; j >= 0; j--)
				{                    
					    item.Nodes.ClearNode(item.Nodes[j]); 
				} 
				Remove(item);
		}

		public bool Contains(Node item)
		{
			return list.Contains(item);
		}

		/// <summary>
		/// Compares references and returns the node right after item. Returns null when item is
		/// last or is not in this collection.
		/// </summary>
		public Node GetNextNode(Node item)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] == item)
				{
					if (i < list.Count - 1)
					{
						return this[i + 1];
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Mirrors GetNextNode but scans from the end. Returns null when item is first or absent.
		/// </summary>
		public Node GetPreviousNode(Node item)
		{
			for (int i = list.Count - 1; i >= 0; i--)
			{
				if (list[i] == item)
				{
					if (i > 0)
					{
						return this[i - 1];
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Accepts only an existing index and puts the node before the node now at that index. An
		/// index equal to Count does nothing, so appending goes through Add.
		/// </summary>
		public void Insert(int index , Node item)
		{
			if (index < list.Count && index >= 0)
			{
				this.Insert(this[index], item);
			}
		}

		/// <summary>
		/// Inserts item at the position of nodeInsertBefore, which shifts one place later;
		/// NodeInserted carries both nodes. When nodeInsertBefore is not in the list, nothing is
		/// inserted and no event fires. The list changes inside the foreach, which the break then
		/// leaves at once.
		/// </summary>
		public void Insert(Node nodeInsertBefore , Node item)
		{
			int index = 0;
			foreach(Node i in this)
			{
				if(i == nodeInsertBefore)
				{
					list.Insert(index , item);
					if(Parent != null)
					{
						item.SetParent(Parent);
						item.Hide = !Parent.Expanded;
					};
					item.SetLevel(Level + 1);
					if(this.NodeInserted != null)
					{
						this.NodeInserted(this , new ViewEventArgs(item , i));
					}
					if(Parent != null && Parent.CollectChild == true)
					{
						Parent.PerformNumericalNodeFieldChanged(null , 0 , 0);
					}
					break;
				}
				index ++;
			}
		}
		/// <summary>
		/// Out-of-range reads return null and out-of-range writes are ignored. The setter swaps the
		/// slot without setting parent, level or visibility, and it raises no event.
		/// </summary>
		public Node this[int index]
		{
			get
			{
				if (index >= 0 && index < list.Count)
				{
					return this.list[index] as Node;
				}
				else
				{
					return null;
				}
			}
			set
			{
				if (index >= 0 && index < list.Count)
				{
					this.list[index] = value;
				}
			}
		}

		/// <summary>
		/// Matches on Text or Key and takes the first hit in list order, so with duplicates only
		/// the first match is read or replaced. A missing key gives null on get and no change on
		/// set.
		/// </summary>
		public Node this[string key]
		{
			get
			{
				foreach (Node node in this.list)
				{
					if (node.Text == key || node.Key == key)
					{
						return node;
					}
				}
				return null;
			}
			set
			{
				for(int i = 0; i < list.Count; i++)
				{
					if ((this.list[i] as Node).Text == key || (this.list[i] as Node).Key == key)
					{
						this.list[i] = value;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Clears the children first, then fires NodeRemoved while item is still listed, then
		/// deselects and drops it. An item not in this collection is ignored and no event fires.
		/// </summary>
		public void Remove(Node item)
		{
			foreach(Node i in this)
			{
				if(i == item)
				{
					for(int j = item.Nodes.Count - 1 ; j >= 0 ; j--)
					{                    
						item.Nodes.ClearNode(item.Nodes[j]);                       
					}
					
					if(this.NodeRemoved != null)
					{
						this.NodeRemoved(this , new ViewEventArgs(item));
					}
					item.Selected = false;//移除后必须设置为未选
					list.Remove(item);//专门用于移除单个节点,如果节点下有下级节点,则也移除
					if(Parent != null && Parent.CollectChild == true)
					{
						Parent.PerformNumericalNodeFieldChanged(null , 0 , 0);
					}
					break;
				}
			}
		}
		/// <summary>
		/// Same steps as Remove, but the node is found by position; an out-of-range index does
		/// nothing.
		/// </summary>
		public void RemoveAt(int index)
		{
			if (index >= 0 && index < list.Count)
			{
				Node item = this[index];
				for (int j = item.Nodes.Count - 1; j >= 0; j--)
				{
					item.Nodes.ClearNode(item.Nodes[j]);
				}

				if (this.NodeRemoved != null)
				{
					this.NodeRemoved(this, new ViewEventArgs(item));
				}
				item.Selected = false;//移除后必须设置为未选
				list.RemoveAt(index);//专门用于移除单个节点,如果节点下有下级节点,则也移除

				if (Parent != null && Parent.CollectChild == true)
				{
					Parent.PerformNumericalNodeFieldChanged(null, 0, 0);
				}
			}
		}

		/// <summary>
		/// Reorders the stored Node objects in place without raising events or changing levels.
		/// </summary>
		public void Sort(IComparer comparer)
		{
			this.list.Sort(comparer);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private bool disposed = false;
		/// <summary>
		/// disposed is set on every call, so a second Dispose, or Dispose(true) after the finalizer
		/// path, skips the cleanup. Clearing the list here raises neither NodeCleared nor
		/// NodeRemoved.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if(!disposed)
			{
				if(disposing)
				{
					parent = null;
					if(list != null)
					{
						list.Clear();
					}
				}
			}
			disposed = true;
		}

		#region ICollection 成员

		public int IndexOf(Node item)
		{
			return list.IndexOf(item);
		}

		void ICollection<Node>.Add(Node item)
		{
		}

		void ICollection<Node>.CopyTo(Node[] array, int arrayIndex)
		{
		}

		public int Count
		{
			get { return this.list.Count; }
		}

		public bool IsReadOnly
		{
			get { return this.list.IsReadOnly; }
		}

		bool ICollection<Node>.Remove(Node item)
		{
			return false;
		}         

		#endregion

		#region IEnumerable<Node> 成员

		/// <summary>
		/// Both enumeration paths return a NodeCollectionEnumerator, which Remove and Insert also
		/// use through foreach.
		/// </summary>
		public IEnumerator<Node> GetEnumerator()
		{
			return new NodeCollectionEnumerator(this);
		}

		#endregion

		#region IEnumerable 成员

		IEnumerator IEnumerable.GetEnumerator()
		{
            return GetEnumerator();
		}

		#endregion
	}

	/// <summary>
	/// Dialog with a list of cell name and value pairs on the left, a splitter, and a panel that
	/// fills the rest. The list and panels are internal, so other code in the assembly can fill
	/// them.
	/// </summary>
	public class ContinuousPrintingDetailFormatForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnAccept;
		private System.Windows.Forms.Panel pnlGrand;
		internal System.Windows.Forms.Panel pnlPrintingCell;
		private System.Windows.Forms.Splitter splitter1;
		internal System.Windows.Forms.Panel pnlDetailFormatSheet;
		internal System.Windows.Forms.ListView lvwPrintingCell;
		internal System.Windows.Forms.ColumnHeader chCellName;
		internal System.Windows.Forms.ColumnHeader chCellValue;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;

		public ContinuousPrintingDetailFormatForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// btnAccept is both AcceptButton and CancelButton and has DialogResult Cancel, so Enter,
		/// Escape and the button all close the dialog with Cancel. pnlPrintingCell docks left at
		/// 220 pixels wide, which puts the 4-pixel splitter at x 220 and starts
		/// pnlDetailFormatSheet at x 224.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnAccept = new System.Windows.Forms.Button();
			this.pnlGrand = new System.Windows.Forms.Panel();
			this.pnlDetailFormatSheet = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.pnlPrintingCell = new System.Windows.Forms.Panel();
			this.lvwPrintingCell = new System.Windows.Forms.ListView();
			this.chCellName = new System.Windows.Forms.ColumnHeader();
			this.chCellValue = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlGrand.SuspendLayout();
			this.pnlPrintingCell.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnAccept
			// 
			this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAccept.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAccept.Location = new System.Drawing.Point(614, 475);
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.Size = new System.Drawing.Size(90, 23);
			this.btnAccept.TabIndex = 1;
			this.btnAccept.Text = "确定";
			// 
			// pnlGrand
			// 
			this.pnlGrand.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlGrand.Controls.Add(this.pnlDetailFormatSheet);
			this.pnlGrand.Controls.Add(this.splitter1);
			this.pnlGrand.Controls.Add(this.pnlPrintingCell);
			this.pnlGrand.Location = new System.Drawing.Point(8, 8);
			this.pnlGrand.Name = "pnlGrand";
			this.pnlGrand.Size = new System.Drawing.Size(696, 460);
			this.pnlGrand.TabIndex = 2;
			// 
			// pnlDetailFormatSheet
			// 
			this.pnlDetailFormatSheet.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDetailFormatSheet.Location = new System.Drawing.Point(224, 0);
			this.pnlDetailFormatSheet.Name = "pnlDetailFormatSheet";
			this.pnlDetailFormatSheet.Size = new System.Drawing.Size(472, 460);
			this.pnlDetailFormatSheet.TabIndex = 2;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(220, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(4, 460);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// pnlPrintingCell
			// 
			this.pnlPrintingCell.BackColor = System.Drawing.SystemColors.Window;
			this.pnlPrintingCell.Controls.Add(this.lvwPrintingCell);
			this.pnlPrintingCell.Controls.Add(this.label1);
			this.pnlPrintingCell.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlPrintingCell.Location = new System.Drawing.Point(0, 0);
			this.pnlPrintingCell.Name = "pnlPrintingCell";
			this.pnlPrintingCell.Size = new System.Drawing.Size(220, 460);
			this.pnlPrintingCell.TabIndex = 0;
			// 
			// lvwPrintingCell
			// 
			this.lvwPrintingCell.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvwPrintingCell.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.chCellName,
																							   this.chCellValue});
			this.lvwPrintingCell.FullRowSelect = true;
			this.lvwPrintingCell.HideSelection = false;
			this.lvwPrintingCell.LabelWrap = false;
			this.lvwPrintingCell.Location = new System.Drawing.Point(0, 52);
			this.lvwPrintingCell.MultiSelect = false;
			this.lvwPrintingCell.Name = "lvwPrintingCell";
			this.lvwPrintingCell.Size = new System.Drawing.Size(220, 408);
			this.lvwPrintingCell.TabIndex = 4;
			this.lvwPrintingCell.View = System.Windows.Forms.View.Details;
			// 
			// chCellName
			// 
			this.chCellName.Text = "名称";
			this.chCellName.Width = 80;
			// 
			// chCellValue
			// 
			this.chCellValue.Text = "值";
			this.chCellValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.chCellValue.Width = 120;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(208, 40);
			this.label1.TabIndex = 3;
			this.label1.Text = "双击列表中的打印单元格项目，即可在窗口右侧的设计器的选中区域内创建同名单元格。";
			// 
			// ContinuousPrintingDetailFormatForm
			// 
			this.AcceptButton = this.btnAccept;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnAccept;
			this.ClientSize = new System.Drawing.Size(712, 506);
			this.Controls.Add(this.pnlGrand);
			this.Controls.Add(this.btnAccept);
			this.Name = "ContinuousPrintingDetailFormatForm";
			this.Text = "详细格式设置";
			this.pnlGrand.ResumeLayout(false);
			this.pnlPrintingCell.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}

	/// <summary>
	/// Carries a column header, a drag position, or a left-to-right range of selected field
	/// indexes, depending on the constructor used. Fields a constructor does not set keep their
	/// defaults of null, 0 or false. The fields are internal, so code in the assembly can change
	/// them after construction, while the public properties only read.
	/// </summary>
	public class ColumnHeaderEventArgs : EventArgs
	{
		internal Windows.Forms.ColumnHeader columnHeader = null;
		internal int selectedLeftMostFieldIndex;//左方被选中的字段索引
		internal int selectedRightMostFieldIndex;//右方被选中的字段索引
		internal int draggingX = 0;
		/// <summary>
		/// Filled only through the internal FieldContentMaxLength property; no constructor sets it.
		/// </summary>
		internal float fieldContentMaxLength;//字段中的最大文字长度
		internal bool horizontalScrollSelectedFieldIntoView;//当字段被选中时，滚动条是否根据被选中索引来滚动
		internal bool ensureSelectedFieldVisible = false;//是否要确保控件移动到被选中的字段处以保证字段可见.默认是false
		public ColumnHeaderEventArgs()
		{
		}

		public ColumnHeaderEventArgs(Windows.Forms.ColumnHeader header , int draggingX)
		{
			columnHeader = header;
			this.draggingX = draggingX;
		}

		public ColumnHeaderEventArgs(Windows.Forms.ColumnHeader header)
		{
			columnHeader = header;
		}

		public ColumnHeaderEventArgs(int leftMostFieldIndex , int rightMostFieldIndex)
		{
			selectedLeftMostFieldIndex = leftMostFieldIndex;
			selectedRightMostFieldIndex = rightMostFieldIndex;
		}

		public ColumnHeaderEventArgs(int leftMostFieldIndex , int rightMostFieldIndex , bool horizontalScrollSelectedFieldIntoView)
		{
			selectedLeftMostFieldIndex = leftMostFieldIndex;
			selectedRightMostFieldIndex = rightMostFieldIndex;
			this.horizontalScrollSelectedFieldIntoView = horizontalScrollSelectedFieldIntoView;
		}

		public ColumnHeaderEventArgs(int leftMostFieldIndex, int rightMostFieldIndex, bool horizontalScrollSelectedFieldIntoView,bool ensureSelectedFieldVisible)
		{
			selectedLeftMostFieldIndex = leftMostFieldIndex;
			selectedRightMostFieldIndex = rightMostFieldIndex;
			this.horizontalScrollSelectedFieldIntoView = horizontalScrollSelectedFieldIntoView;
			this.ensureSelectedFieldVisible = ensureSelectedFieldVisible;
		}

		public ColumnHeaderEventArgs(Windows.Forms.ColumnHeader header, int leftMostFieldIndex, int rightMostFieldIndex)
		{
			columnHeader = header;
			selectedLeftMostFieldIndex = leftMostFieldIndex;
			selectedRightMostFieldIndex = rightMostFieldIndex;
		}

		public Windows.Forms.ColumnHeader ColumnHeader
		{
			get
			{
				return columnHeader;
			}
		}

		public int DraggingX
		{
			get
			{
				return draggingX;
			}
		}

		internal float FieldContentMaxLength
		{
			get
			{
				return fieldContentMaxLength;
			}
			set
			{
				fieldContentMaxLength = value;
			}
		}

		public int SelectedLeftMostFieldIndex
		{
			get
			{
				return selectedLeftMostFieldIndex;
			}
		}

		public int SelectedRightMostFieldIndex
		{
			get
			{
				return selectedRightMostFieldIndex;
			}
		}

		public bool HorizontalScrollSelectedFieldIntoView
		{
			get
			{
				return horizontalScrollSelectedFieldIntoView;
			}
		}

		public bool EnsureSelectedFieldVisible
		{
			get
			{
				return ensureSelectedFieldVisible;
			}
		}
	}

	/// <summary>
	/// Cancelable arguments that describe a rectangular cell range by its top-left and bottom-right
	/// row and column indexes, all 0 until set. cellStyles has no public setter and stays null
	/// unless code in the assembly assigns it.
	/// </summary>
	public class CellStyleEventArgs : CancelEventArgs
	{
		internal ReadOnlyCellStyleCollection cellStyles;
		private int topLeftRowIndex = 0;
		private int topLeftColumnIndex = 0;
		private int bottomRightColumnIndex = 0;
		private int bottomRightRowIndex = 0;
		public CellStyleEventArgs()
		{
		}

		public ReadOnlyCellStyleCollection CellStyles
		{
			get
			{
				return this.cellStyles;
			}
		}

		public int TopLeftRowIndex
		{
			get
			{
				return topLeftRowIndex;
			}
			set
			{
				topLeftRowIndex = value;
			}
		}

		public int TopLeftColumnIndex
		{
			get
			{
				return topLeftColumnIndex;
			}
			set
			{
				topLeftColumnIndex = value;
			}
		}

		public int BottomRightRowIndex
		{
			get
			{
				return bottomRightRowIndex;
			}
			set
			{
				bottomRightRowIndex = value;
			}
		}

		public int BottomRightColumnIndex
		{
			get
			{
				return bottomRightColumnIndex;
			}
			set
			{
				bottomRightColumnIndex = value;
			}
		}
	}
}
