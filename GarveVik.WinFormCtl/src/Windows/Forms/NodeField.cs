/*
 * Represents one value cell inside a tree-grid node and keeps that value converted to its column's
 * data type. Setting Value picks a conversion from ColumnField.DataType, stores the result and
 * then tells the owning Node. Numeric values, and object values whose text is numeric, also look
 * up this field's position in the node's Spans and pass it to the parent node for summing.
 * SetSelectedItem sends list selections into Value for combo-box columns. The file also holds the
 * comparer that orders fields by column sequence, a rectangle holder and the arguments for
 * cancellable grid events.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.VisualBasic;

using GarveVik.WinFormCtl.Windows.Forms.DataAccess;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// Nodefield logic comparer
    /// </summary>
    public class NodeFieldComparer : IComparer 
    {
        /// <summary>
        /// Value comparison
        /// </summary>
        /// <param name="x">Item</param>
        /// <param name="y">Item</param>
        /// <returns>Returns 0 if equal, 1 if x is greater than y, -1 if x is less than y</returns>
        public int Compare(object x, object y) 
        {
            // Orders fields by their column's Sequence in ascending order; for example, sequence 2
            // against 5 gives -1 and 5 against 2 gives 1. Both arguments must be NodeField
            // instances that have a ColumnField.
            NodeField nfX = x as NodeField;
            NodeField nfY = y as NodeField;

            if (nfX.ColumnField.Sequence > nfY.ColumnField.Sequence) return 1;
            if (nfX.ColumnField.Sequence == nfY.ColumnField.Sequence) return 0;
            return -1;
        }
    }

    /// <summary>
    /// Nodefield Node
    /// </summary>
    public class NodeField : IDisposable
    {
        #region "Local variables"
        /// <summary>
        /// The Value setter and the numeric helpers use the owning node to notify it and to reach
        /// its parent and Spans.
        /// </summary>
        private Node node = null;
        private string buttonText;
        private ColumnHeaderField columnField;
        private bool drawControl = true;
        private bool readOnly;
        private object tag;
        private object fieldValue;
        private object selectedItem;
        /// <summary>
        /// Items is created up front and its reference is never replaced before Dispose. Callers
        /// fill the list directly, and SetSelectedItem accepts only members of it.
        /// </summary>
        private ArrayList items = new ArrayList();

        private DataPrecision precision;

        private bool disposed = false;
        #endregion

        public NodeField()
        {
        }

        ~NodeField()
        {
            Dispose(false);
        }

        /// <summary>
        /// Node
        /// </summary>
        internal Node Node
        {
            get { return node; }
            set { node = value; }
        }

        /// <summary>
        /// Column header field
        /// </summary>
        public ColumnHeaderField ColumnField
        {
            get { return columnField; }
            set { columnField = value; }
        }

        /// <summary>
        /// Button text
        /// </summary>
        public string ButtonText
        {
            get { return buttonText; }
            set { buttonText = value; }
        }

        /// <summary>
        /// Draw control or not
        /// </summary>
        public bool DrawControl
        {
            get { return drawControl; }
            set { drawControl = value; }
        }

        /// <summary>
        /// Items of Listbox or Combobox
        /// </summary>
        public ArrayList Items 
        {
            get { return items; }
        }

        /// <summary>
        /// Only readonly
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        /// <summary>
        /// Value
        /// </summary>
        public object Value
        {
            get { return fieldValue; }
            set 
            {
                // Without a column, the value is stored raw, with no conversion and no node
                // notification.
                if (columnField != null)
                {

                    try
                    {
                        // This compares references. A newly boxed 5 differs from a stored 5, so
                        // reassigning an equal number still converts it and notifies the node.
                        if (fieldValue != value)
                        {
                            // Integer columns also go through the decimal conversion, so they
                            // store a decimal rather than an int.
                            if ((columnField.DataType == ControlDataType.Decimal) || (columnField.DataType == ControlDataType.Integer))
                                SetValueNumeric(value);

                            if (columnField.DataType == ControlDataType.Boolean)
                            {
                                // Text such as "True" or "false" is parsed. An empty string is
                                // stored as is, and null stays null.
                                if (value != null)
                                {
                                    if (!string.IsNullOrEmpty(value.ToString()))
                                        fieldValue = Convert.ToBoolean(value.ToString());
                                    else
                                        fieldValue = value;
                                }
                                else
                                    fieldValue = value;
                            }

                            if (columnField.DataType == ControlDataType.Date)
                            {
                                // The date text is parsed with the current culture. An empty
                                // string is stored unchanged instead of being parsed.
                                if (value != null)
                                {
                                    if (!string.IsNullOrEmpty(value.ToString()))
                                        fieldValue = Convert.ToDateTime(value.ToString());
                                    else
                                        fieldValue = value;
                                }
                                else
                                    fieldValue = value;
                            }

                            if (columnField.DataType == ControlDataType.Object)
                                SetValueObject(value);

                            if ((columnField.DataType == ControlDataType.Text) ||
                                (columnField.DataType == ControlDataType.LongText))
                            {
                                // Any non-null value is stored as its ToString() text; for
                                // example, the number 12 is stored as "12".
                                if (value != null)
                                    fieldValue = value.ToString();
                                else
                                    fieldValue = value;
                            }

                            // The node is told only after the converted value is stored, so
                            // handlers read the converted form.
                            node.DoNodeFieldValueChanged(this);
                        }
                    }
                    catch (InvalidCastException ex)
                    {
                        // Only InvalidCastException is caught here. Because conversion runs before
                        // assignment, the previous value stays in place. Other exceptions, such as
                        // FormatException from unparsable text, reach the caller.
                        System.Windows.Forms.MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "NodeField",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }
                else
                    fieldValue = value;
            }
        }

        private void SetValueNumeric(object value)
        {
            // 數字類型需可以轉換，否則轉為null，
            // 這是為了DataView加入Expression而需要的支援
            if (value != null)
            {
                // For example, "12.5" is stored as 12.5m, while "abc" and "" are not numeric and
                // are stored as null.
                if (Information.IsNumeric(value.ToString()))
                    fieldValue = Convert.ToDecimal(value.ToString());
                else
                    fieldValue = null;
            }
            else
            {
                fieldValue = value;
            }

            // 有親層節點而計算才需要做下列的迴圈動作
            if ((node.Parent != null) && (!node.ExcludeParentCollect) && (columnField.Collectible))
            {
                // 找出此NodeField是這個Node底下那個整數和小數跨截面
                // 再丟給親層的xxxNodeFieldChanged去做整數和小數相加
                for (int span = 0; span < node.Spans.Count; span++)
                    for (int index = 0; index < node.Spans[span].Count; index++)
                    {
                        if (node.Spans[span][index] == this)
                        {
                            // Passes this field's index within its span and the span's number to
                            // the parent. This happens even when the new value was stored as null.
                            node.Parent.PerformNumericalNodeFieldChanged(this, index, span);
                            break;
                        }
                    }
            }
        }

        private void SetValueObject(object value)
        {
            // The object is stored unchanged. The parent is told only when the value's text is
            // numeric; for example, 3 is reported and "x" is not.
            fieldValue = value;

            // 有親層節點而計算才需要做下列的迴圈動作
            if ((value != null) && Information.IsNumeric(value.ToString()) && (node.Parent != null) && (!node.ExcludeParentCollect) && (columnField.Collectible))
            {
                // 找出此NodeField是這個Node底下那個整數和小數跨截面
                // 再丟給親層的xxxNodeFieldChanged去做整數和小數相加
                for (int span = 0; span < node.Spans.Count; span++)
                    for (int index = 0; index < node.Spans[span].Count; index++)
                    {
                        if (node.Spans[span][index] == this)
                        {
                            node.Parent.PerformNumericalNodeFieldChanged(this, index, span);
                            break;
                        }
                    }
            }
        }

        /// <summary>
        /// Get date type from Columnheader
        /// </summary>
        public ControlDataType DataType
        {
            get
            {
                // With no column assigned, the data type reads as Unspecified.
                if (columnField != null)
                    return columnField.DataType;
                else
                    return ControlDataType.Unspecified;
            }
            set
            {
                // The data type is written to the column header field, not kept on this field.
                // Without a column, the assignment is dropped.
                if (columnField != null)
                    columnField.DataType = value;
            }
        }

        /// <summary>
        /// Field key
        /// </summary>
        public string Key
        {
            get
            {
                // Without a column, the key reads as an empty string.
                if (columnField != null)
                    return columnField.Key;
                else
                    return "";
            }
        }

        /// <summary>
        /// Precision processing
        /// </summary>
        public DataPrecision Precision
        {
            get { return precision; }
            set { precision = value; }
        }

        /// <summary>
        /// Node field object
        /// </summary>
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        /// Selected Item
        /// </summary>
        public object SelectedItem
        {
            get { return selectedItem; }
        }

        /// <summary>
        /// Select item
        /// </summary>
        /// <param name="item"></param>
        public void SetSelectedItem(object item) 
        {
            // An item not found in Items by Equals leaves the current selection unchanged. Null is
            // accepted only if Items holds a null entry.
            if (!items.Contains(item)) return;
            
            selectedItem = item;
            // For combo-box columns, the selection also goes through the Value setter, so it is
            // converted and the node is notified. For other control types, only selectedItem is
            // recorded.
            if ((columnField != null) && (columnField.BindedControlType == BindedControlType.ComboBox))
            {
                if (item != null)
                    Value = item;
                else
                    Value = null;
            }
        }

        public void Dispose() 
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // References are released only on an explicit Dispose; the finalizer path leaves
                // them alone. After Dispose, Items returns null.
                if (disposing)
                {
                    node = null;
                    columnField = null;
                    
                    tag = null;
                    selectedItem = null;
                    fieldValue = null;

                    items.Clear();
                    items = null;

                }
            }
            this.disposed = true;
        }
    }

    /// <summary>
    /// Node bound
    /// </summary>
    public class NodeBound
    {
        private float x;
        private float y;
        private float height;
        private float width;
   
        public NodeBound()
        { }

        /// <summary>
        /// X coordinate
        /// </summary>
        public float X
        {
            get { return x; }
            set { x = value; }
        }

        /// <summary>
        /// Y coordinate
        /// </summary>
        public float Y
        {
            get { return y; }
            set { y = value; }
        }

        /// <summary>
        /// Height
        /// </summary>
        public float Height
        {
            get { return height; }
            set { height = value; }
        }

        /// <summary>
        /// Width
        /// </summary>
        public float Width
        {
            get { return width; }
            set { width = value; }
        }
    }

    /// <summary>
    /// Grid cancel event
    /// </summary>
    public class GridCancelEventArgs : CancelEventArgs
    {
        /// <summary>
        /// These fields are internal so that grid code can fill them. Handlers read them through
        /// the read-only properties and can set the inherited Cancel flag.
        /// </summary>
        internal Grid grid;

        internal ColumnHeader columnHeader;
        internal ColumnHeaderField columnHeaderField;

        internal Node node;
        internal NodeField nodeField;

        internal RowHeader rowHeader;
        internal RowHeaderField rowHeaderField;

        // 節點欄位或列欄位或欄列欄位的索引值
        // 若不是此項事件起源則為-1
        internal int columnHeaderFieldIndex;
        internal int rowHeaderFieldIndex;

        // 前項改變的物件，但不直接改變它，以利參考
        internal object tag;

        // 改變的新內容，Grid本身並不會主動改變它，由程式設計師自行指定一次有效
        internal object tagNew;

        // NodeField改變的欄位索引值
        internal int nodeFieldIndex;

        /// <summary>
        /// Each constructor fills only the members for its kind of event source. The remaining
        /// members keep their defaults: null for objects and 0 for the indexes.
        /// </summary>
        public GridCancelEventArgs(Grid grid)
        {
            this.grid = grid;
        }

        public GridCancelEventArgs(Grid grid, Node node)
        {
            this.grid = grid;
            this.node = node;
        }

        public GridCancelEventArgs(Grid grid, ColumnHeader header, ColumnHeaderField columnHeaderField, int columnHeaderFieldIndex)
        {
            this.grid = grid;
            this.columnHeader = header;
            this.columnHeaderField = columnHeaderField;
            this.columnHeaderFieldIndex = columnHeaderFieldIndex;
        }

        public GridCancelEventArgs(Grid grid, Node node, NodeField field, int index)
        {
            this.grid = grid;
            this.node = node;
            this.nodeField = field;
            this.nodeFieldIndex = index;
        }

        public GridCancelEventArgs(Grid grid, RowHeader rowHeader, RowHeaderField rowHeaderField, int rowHeaderFieldIndex)
        {
            this.grid = grid;
            this.rowHeader = rowHeader;
            this.rowHeaderField = rowHeaderField;
            this.rowHeaderFieldIndex = rowHeaderFieldIndex;
        }

        public ColumnHeader ColumnHeader
        {
            get { return columnHeader; }
        }

        public ColumnHeaderField ColumnHeaderField
        {
            get { return columnHeaderField; }
        }

        public int ColumnHeaderFieldIndex
        {
            get { return columnHeaderFieldIndex; }
        }

        public Grid Grid
        {
            get { return grid; }
        }

        public RowHeader RowHeader
        {
            get { return rowHeader; }
        }

        public RowHeaderField RowHeaderField
        {
            get { return rowHeaderField; }
        }

        public int RowHeaderFieldIndex
        {
            get { return rowHeaderFieldIndex; }
        }

        public Node Node
        {
            get { return node; }
        }

        public NodeField NodeField
        {
            get { return nodeField; }
        }

        public int NodeFieldIndex
        {
            get { return nodeFieldIndex; }
        }

        /// <summary>
        /// No constructor sets the tag or tagNew fields; they change only through direct internal
        /// assignment.
        /// </summary>
        public object NodeFieldTag
        {
            get { return tag; }
        }

        public object NodeFieldTagNew
        {
            get { return tagNew; }
        }
    }
}
