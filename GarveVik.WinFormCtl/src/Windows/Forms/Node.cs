/*
 * Represents one tree node that holds a child NodeCollection, links to its parent and siblings,
 * and a NodeSpanCollection of field values. Several settable properties store the new value and
 * raise NodeChanged, with the node as sender, only when the value differs. Expanded raises its own
 * event as well, and Selected raises its own event instead. The path methods walk up through
 * Parent and build a separator-terminated string from root to node, which NodeComparer uses for
 * sorting. PerformNumericalNodeFieldChanged sums numeric child field values into the node's own
 * fields. Remove hands removal to the parent collection or, for a root, to a RemoveNode handler.
 */
using System;
using System.Drawing;
using System.Text;

using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public class Node : System.IDisposable
    {
        public const string Prefix = "nd";
        /// <summary>
        /// All five events are raised with the node itself as sender and a ViewEventArgs built
        /// around it.
        /// </summary>
        internal event EventHandler<ViewEventArgs> RemoveNode;
        internal event EventHandler<ViewEventArgs> NodeChanged;
        internal event EventHandler<ViewEventArgs> NodeExpansionChanged;
        internal event EventHandler<ViewEventArgs> NodeFieldValueChanged;
        internal event EventHandler<ViewEventArgs> NodeSelectedChanged;

        private int id;
        private int sequence;
        private string code;
        /// <summary>
        /// The child collection is created with the node and tied back to it in the constructor
        /// through its Parent property.
        /// </summary>
        private NodeCollection nodes = new NodeCollection();
        private string key;
        private int level;
        private int childImageIndex;
        private int collapsedImageIndex;
        private int expandedImageIndex;
        private bool collectChild;
        private bool excludeParentCollect;
        private bool expanded;
        /// <summary>
        /// This field is internal, so code in the assembly can set it directly without raising
        /// NodeSelectedChanged; only the Selected setter raises that event.
        /// </summary>
        internal bool selected;
        private bool filterValidated;
        private bool nodeTreeFilterValidated;
        private Color backColor;
        private Color fontColor;
        private Color readOnlyFieldBackColor;
        private Color readOnlyFieldFontColor;
        private NodeBound bound;
        /// <summary>
        /// The sibling and parent links are written only through SetNextNode, SetPreviousNode and
        /// SetParent, and are cleared by Dispose.
        /// </summary>
        private Node nextNode;
        private Node previousNode;
        private Node parent;
        private object tag;
        private string text;
        private bool hide;
        private NodeSpanCollection nodeSpans = new NodeSpanCollection();

        private int textWidth;

        /// <summary>
        /// New nodes start expanded and with CollectChild on, so PerformNumericalNodeFieldChanged
        /// works on them by default. ReadOnlyFieldBackColor is left as Color.Empty.
        /// </summary>
        public Node()
        {
            nodes.Parent = this;
            backColor = Color.FromKnownColor(KnownColor.Window);
            fontColor = Color.FromKnownColor(KnownColor.WindowText);
            readOnlyFieldFontColor = Color.FromKnownColor(KnownColor.WindowText);
            bound = new NodeBound();
            collectChild = true;
            expanded = true;
            nodeSpans.Node = this;
        }

        public Color BackColor
        {
            get { return backColor; }
            set
            {
                if (backColor != value)
                {
                    backColor = value;
                    if (NodeChanged != null)
                    {
                        NodeChanged(this, new ViewEventArgs(this));
                    }
                }
            }
        }

        internal NodeBound Bound
        {
            get { return bound; }
            set { bound = value; }
        }

        public int ChildImageIndex
        {
            get { return childImageIndex; }
            set { childImageIndex = value; }
        }

        /// <summary>
        /// When this is off, PerformNumericalNodeFieldChanged leaves this node's fields untouched.
        /// </summary>
        public bool CollectChild
        {
            get { return collectChild; }
            set
            {
                if (collectChild != value)
                {
                    collectChild = value;
                    if (NodeChanged != null)
                    {
                        NodeChanged(this, new ViewEventArgs(this));
                    }
                }
            }
        }

        /// <summary>
        /// When this is set, this node's values are left out of its parent's sums in
        /// PerformNumericalNodeFieldChanged.
        /// </summary>
        public bool ExcludeParentCollect
        {
            get { return excludeParentCollect; }
            set
            {
                if (excludeParentCollect != value)
                {
                    excludeParentCollect = value;
                    if (NodeChanged != null)
                    {
                        NodeChanged(this, new ViewEventArgs(this));
                    }
                }
            }
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded != value)
                {
                    expanded = value;
                    // One args object serves both events, and NodeExpansionChanged is raised
                    // before NodeChanged.
                    ViewEventArgs args = new ViewEventArgs(this);
                    if (NodeExpansionChanged != null)
                    {
                        NodeExpansionChanged(this, args);
                    }
                    if (NodeChanged != null)
                    {
                        NodeChanged(this, args);
                    }
                }
            }
        }

        internal bool FilterValidated
        {
            get { return filterValidated; }
            set { filterValidated = value; }
        }

        public int ID
        {
            get { return id; }
            set
            {
                if (id != value)
                {
                    id = value;
                    if (NodeChanged != null)
                    {
                        NodeChanged(this, new ViewEventArgs(this));
                    }
                }
            }
        }

        /// <summary>
        /// False for a root node and for any node that is not at position 0 of its parent's child
        /// collection.
        /// </summary>
        public bool IsFirstChild
        {
            get
            {
                if (parent == null)
                {
                    return false;
                }
                else
                {
                    if (parent.nodes.Count > 0)
                    {
                        if (parent.nodes[0] == this)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        public bool IsLastChild
        {
            get
            {
                if (parent == null)
                {
                    return false;
                }
                else
                {
                    if (parent.nodes.Count > 0)
                    {
                        if (parent.nodes[parent.nodes.Count - 1] == this)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        public int CollapsedImageIndex
        {
            get { return collapsedImageIndex; }
            set { collapsedImageIndex = value; }
        }

        public int ExpandedImageIndex
        {
            get { return expandedImageIndex; }
            set { expandedImageIndex = value; }
        }

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        /// <summary>
        /// Read-only here. SetLevel changes it and passes the same value to the child collection.
        /// </summary>
        public int Level
        {
            get { return level; }
        }

        public Node NextNode
        {
            get { return nextNode; }
        }

        public NodeCollection Nodes
        {
            get { return nodes; }
        }

        internal bool NodeTreeFilterValidated
        {
            get { return nodeTreeFilterValidated; }
            set { nodeTreeFilterValidated = value; }
        }

        public Node PreviousNode
        {
            get { return previousNode; }
        }

        public Node Parent
        {
            get { return parent; }
        }

        public object Tag
        {
            get { return tag; }
            set
            {
                // The object != operator compares references, so assigning a different box that
                // holds an equal value still counts as a change and raises NodeChanged.
                if (tag != value)
                {
                    tag = value;
                    if (NodeChanged != null)
                    {
                        NodeChanged(this, new ViewEventArgs(this));
                    }
                }
            }
        }

        public string Text
        {
            get { return text; }
            set
            {
                // The string != operator compares contents, so setting an equal string raises
                // nothing.
                if (text != value)
                {
                    text = value;
                    if (NodeChanged != null)
                    {
                        NodeChanged(this, new ViewEventArgs(this));
                    }
                }
            }
        }

        /// <summary>
        /// Changing FontColor or the read-only field colors below stores the value without raising
        /// NodeChanged.
        /// </summary>
        public Color FontColor
        {
            get { return fontColor; }
            set { fontColor = value; }
        }

        public Color ReadOnlyFieldBackColor
        {
            get { return readOnlyFieldBackColor; }
            set { readOnlyFieldBackColor = value; }
        }

        public Color ReadOnlyFieldFontColor
        {
            get { return readOnlyFieldFontColor; }
            set { readOnlyFieldFontColor = value; }
        }

        public bool Hide
        {
            get { return hide; }
            set
            {
                if (hide != value)
                {
                    hide = value;
                    if (NodeChanged != null)
                    {
                        NodeChanged(this, new ViewEventArgs(this));
                    }
                }
            }
        }

        public bool Selected
        {
            get { return selected; }
            set
            {
                // Raises NodeSelectedChanged, not NodeChanged, and only when the value actually
                // changes.
                if (selected != value)
                {
                    selected = value;
                    if (NodeSelectedChanged != null)
                    {
                        ViewEventArgs args = new ViewEventArgs(this);
                        NodeSelectedChanged(this, args);
                    }
                }
            }
        }

        public int Sequence
        {
            get { return sequence; }
            set { sequence = value; }
        }

        public NodeSpanCollection Spans
        {
            get { return nodeSpans; }
        }

        public int TextWidth
        {
            get { return textWidth; }
            set { textWidth = value; }
        }

        /// <summary>
        /// Each pass puts the current segment in front of the text built so far. A root node with
        /// ID 5 gives "5/"; a child of it with ID 7 gives "5/7/". The comparer does not call this
        /// method.
        /// </summary>
        public string GetIDPath(string pathSeperator)
        {
            StringBuilder path = new StringBuilder();
            Node current = this;
            do
            {
                path.Insert(0, current.ID.ToString() + pathSeperator);
                current = current.Parent;
            } while (current != null);
            return path.ToString();
        }

        /// <summary>
        /// Segments run from the root down to this node; NodeComparer splits the result on "/" and
        /// reads segments 0 to Level.
        /// </summary>
        internal string GetSequencePath(string pathSeperator)
        {
            StringBuilder path = new StringBuilder();
            Node current = this;
            do
            {
                path.Insert(0, current.Sequence.ToString() + pathSeperator);
                current = current.Parent;
            } while (current != null);
            return path.ToString();
        }

        /// <summary>
        /// Builds the same root-to-node layout as GetIDPath, using Text. A root "A" with child "B"
        /// and separator "/" gives "A/B/", and a null Text leaves an empty segment.
        /// </summary>
        internal string GetTextPath(string pathSeperator)
        {
            StringBuilder path = new StringBuilder();
            Node current = this;
            do
            {
                path.Insert(0, current.Text + pathSeperator);
                current = current.Parent;
            } while (current != null);
            return path.ToString();
        }

        /// <summary>
        /// Reads the value at the same span and field position on each node up the chain and uses
        /// its string form as the segment. It falls back to the node's Text when the value is null
        /// or formats as empty. Example with "/": a root whose value is 10 and a child whose value
        /// is null with Text "B" give "10/B/". NodeComparer compares these segments by the column's
        /// data type.
        /// </summary>
        internal string GetFieldPath(string pathSeperator, int spanIndex, int fieldIndex)
        {
            StringBuilder path = new StringBuilder();
            Node current = this;
            do
            {
                if (current.Spans[spanIndex][fieldIndex].Value != null)
                {
                    if (!string.IsNullOrEmpty(current.Spans[spanIndex][fieldIndex].Value.ToString()))
                    {
                        path.Insert(0, current.Spans[spanIndex][fieldIndex].Value.ToString() + pathSeperator);
                    }
                    else
                    {
                        path.Insert(0, current.Text + pathSeperator);
                    }
                }
                else
                {
                    path.Insert(0, current.Text + pathSeperator);
                }
                current = current.Parent;
            } while (current != null);
            return path.ToString();
        }

        /// <summary>
        /// Finds nodeField by reference among all spans and reports its position j within its span;
        /// the span index is not passed. The break ends only the inner loop, so later spans are
        /// still searched. Nothing is scanned when no handler is attached.
        /// </summary>
        internal void DoNodeFieldValueChanged(NodeField nodeField)
        {
            if (NodeFieldValueChanged != null)
            {
                for (int i = 0; i < Spans.Count; i++)
                {
                    for (int j = 0; j < Spans[i].Count; j++)
                    {
                        if (nodeField == Spans[i][j])
                        {
                            NodeFieldValueChanged(this, new ViewEventArgs(this, nodeField, j));
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes into this node's fields the sum of the matching fields of its direct children; it
        /// does not recurse to grandchildren. Only fields whose column is Integer, Decimal or
        /// Collectible are summed. Children with ExcludeParentCollect are skipped, and null, empty
        /// or non-numeric values (by IsNumeric) count as nothing. Example: children holding "3",
        /// "", "x" and 4.5, plus an excluded child holding 10, give 7.5. With no children, 0 is
        /// written.
        /// </summary>
        internal void PerformNumericalNodeFieldChanged(NodeField nodeField, int fieldIndex, int spanIndex)
        {
            decimal val = 0;
            // Both indexes must be non-negative even when nodeField is null, although that path
            // does not otherwise use them.
            if (fieldIndex < 0)
            {
                return;
            }
            if (spanIndex < 0)
            {
                return;
            }
            if (this.collectChild)
            {
                // A null nodeField recomputes every summable field in every span. Otherwise only
                // the field at spanIndex and fieldIndex is recomputed, and nodeField itself is not
                // read.
                if (nodeField == null)
                {
                    for (int j = 0; j < this.Spans.Count; j++)
                    {
                        for (int i = 0; i < this.Spans[j].Count; i++)
                        {
                            if (this.Spans[j][i].ColumnField.DataType == ControlDataType.Integer || this.Spans[j][i].ColumnField.DataType == ControlDataType.Decimal || this.Spans[j][i].ColumnField.Collectible)
                            {
                                // Reset for each field so every total starts from zero. Children
                                // are read at the same span and field positions as this node.
                                val = 0;
                                for (int n = 0; n < this.Nodes.Count; n++)
                                {
                                    if (!this.Nodes[n].ExcludeParentCollect)
                                    {
                                        if (this.Nodes[n].Spans[j][i].Value != null)
                                        {
                                            if (!string.IsNullOrEmpty(this.nodes[n].Spans[j][i].Value.ToString()))
                                            {
                                                if (Microsoft.VisualBasic.Information.IsNumeric(this.Nodes[n].Spans[j][i].Value.ToString()))
                                                {
                                                    // Convert.ToDecimal parses the string with the
                                                    // current culture.
                                                    val += Convert.ToDecimal(this.Nodes[n].Spans[j][i].Value.ToString());
                                                }
                                            }
                                        }
                                    }
                                }
                                this.Spans[j][i].Value = val;
                            }

                        }
                    }
                }
                else
                {
                    for (int i = 0; i < this.Nodes.Count; i++)
                    {
                        if (!this.Nodes[i].ExcludeParentCollect)
                        {
                            if (this.Spans[spanIndex][fieldIndex].ColumnField.DataType == ControlDataType.Integer || this.Spans[spanIndex][fieldIndex].ColumnField.DataType == ControlDataType.Decimal || this.Spans[spanIndex][fieldIndex].ColumnField.Collectible)
                            {
                                if (!this.Nodes[i].ExcludeParentCollect)
                                {

                                    if (this.Nodes[i].Spans[spanIndex][fieldIndex].Value != null)
                                    {
                                        if (!string.IsNullOrEmpty(this.Nodes[i].Spans[spanIndex][fieldIndex].Value.ToString()))
                                        {
                                            if (Microsoft.VisualBasic.Information.IsNumeric(this.Nodes[i].Spans[spanIndex][fieldIndex].Value.ToString()))
                                            {
                                                val += Convert.ToDecimal(this.Nodes[i].Spans[spanIndex][fieldIndex].Value.ToString());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    this.Spans[spanIndex][fieldIndex].Value = val;
                }
            }
        }

        /// <summary>
        /// A child removes itself through its parent's collection. A root has no owning collection
        /// here, so it raises RemoveNode and does nothing if no handler is attached.
        /// </summary>
        public void Remove()
        {
            if (Parent != null)
            {
                Parent.nodes.Remove(this);
            }
            else
            {
                if (this.RemoveNode != null)
                {
                    RemoveNode(this, new ViewEventArgs(this));
                }
            }
        }

        /// <summary>
        /// Negative levels are ignored, leaving both this node and its child collection unchanged.
        /// </summary>
        internal void SetLevel(int newLevel)
        {
            if (newLevel >= 0)
            {
                this.level = newLevel;
                this.nodes.Level = newLevel;
            }
        }

        internal void SetNextNode(Node node)
        {
            nextNode = node;
        }

        internal void SetParent(Node node)
        {
            parent = node;
        }

        internal void SetPreviousNode(Node node)
        {
            previousNode = node;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed = false;

        /// <summary>
        /// Only the public Dispose calls this, always with true. It disposes the child nodes and
        /// spans and drops the references, so Nodes and Spans return null afterwards. A second call
        /// does nothing beyond setting the flag again.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    bound = null;
                    nextNode = null;
                    parent = null;
                    previousNode = null;
                    tag = null;
                    if (nodes != null)
                    {
                        nodes.Dispose();
                        nodes = null;
                    }
                    if (nodeSpans != null)
                    {
                        nodeSpans.Dispose();
                        nodeSpans = null;
                    }
                }
            }
            this.disposed = true;
        }
    }
}
