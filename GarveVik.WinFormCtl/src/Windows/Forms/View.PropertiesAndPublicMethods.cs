/*
 * Exposes the settings, state and operations of the View grid control that other parts of the
 * control and its hosts drive. Most setters store a field and call Invalidate, either on every
 * assignment or only when the value changes. The row and filter setters instead recount rows and
 * call RefreshDisplay, which rebuilds the visible rows from topMostVisibleNodeIndex and
 * visibleNodeCount. Selection, editing, expand/collapse and loading methods share the
 * selectedNode, the selected column, field and span indexes, and the nodesAll, nodes and
 * visibleNodes collections. Scrolling is never done directly here: it is requested through the
 * ScrollUp and ScrollDown event handlers.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
#pragma warning disable 1591

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public partial class View : InnerControlBase
    {
        /// <summary>
        /// Every assignment repaints the control, even when the color does not change.
        /// </summary>
        public System.Drawing.Color BorderColor
        {
            get { return this.borderColor; }
            set
            {
                this.borderColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Like BorderColor, every assignment repaints, whether or not the style changed.
        /// </summary>
        public System.Windows.Forms.BorderStyle BorderStyle
        {
            get { return this.borderStyle; }
            set
            {
                this.borderStyle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// SelectNextNodeField reads this flag. When it is true, moving to the next field opens the
        /// editor through BeginEditNodeField; when false, the editor is hidden. Setting it does not
        /// repaint.
        /// </summary>
        public bool ClickEdit
        {
            get { return this.clickEdit; }
            set
            {
                this.clickEdit = value;
            }
        }

        /// <summary>
        /// The view counts as focused while any of its in-place editors has focus: the combo box,
        /// the grid text box, the date picker or the button. Editors that are null are skipped, so
        /// the property works before they are created.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool Focused
        {
            get
            {
                if (base.Focused)
                    return true;
                else if (this.nodeFieldComboBox != null && this.nodeFieldComboBox.Focused)
                    return true;
                else if (this.nodeFieldGridTextBox != null && this.nodeFieldGridTextBox.Focused)
                    return true;
                else if (this.nodeFieldDTPicker != null && this.nodeFieldDTPicker.Focused)
                    return true;
                else if (this.nodeFieldButton != null && this.nodeFieldButton.Focused)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// The DefaultValue attribute only informs the designer. The setter repaints only when the
        /// value actually changes.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool FullRowSelect
        {
            get
            {
                return this.fullRowSelect;
            }
            set
            {
                if (this.fullRowSelect != value)
                {
                    this.fullRowSelect = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Only the collection reference is exposed. While ShowFooter is true, each footer node
        /// takes one row of height away from the rows counted by GetVisibleNodeCount.
        /// </summary>
        public NodeCollection FooterNodes
        {
            get { return footerNodes; }
        }
        
        /// <summary>
        /// Replacing the header removes the five column event handlers from the old header before
        /// the new one is stored and subscribed. A header that is no longer used therefore stops
        /// notifying this view. Assigning the instance already held changes nothing, so the
        /// handlers are never attached twice.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public GridHeader GridHeader
        {
            get { return this.gridHeader; }
            set
            {
                if (this.gridHeader != null && (value == null || value != this.gridHeader))
                {
                    this.gridHeader.ColumnHeaderAdded -= new EventHandler<GridHeaderEventArgs>(GridHeader_ColumnAdded);
                    this.gridHeader.ColumnHeaderRemoved -= new EventHandler<GridHeaderEventArgs>(GridHeader_ColumnRemoved);
                    this.gridHeader.ColumnHeaderFieldAdded -= new EventHandler<GridHeaderEventArgs>(GridHeader_ColumnFieldAdded);
                    this.gridHeader.ColumnHeaderFieldRemoved -= new EventHandler<GridHeaderEventArgs>(GridHeader_ColumnFieldRemoved);
                    this.gridHeader.ColumnHeaderWidthChanged -= new EventHandler<GridHeaderEventArgs>(GridHeader_ColumnWidthChanged);
                }

                if (this.gridHeader != value && value != null)
                {
                    this.gridHeader = value;
                    this.gridHeader.ColumnHeaderAdded += new EventHandler<GridHeaderEventArgs>(GridHeader_ColumnAdded);
                    this.gridHeader.ColumnHeaderRemoved += new EventHandler<GridHeaderEventArgs>(GridHeader_ColumnRemoved);
                    this.gridHeader.ColumnHeaderFieldAdded += new EventHandler<GridHeaderEventArgs>(GridHeader_ColumnFieldAdded);
                    this.gridHeader.ColumnHeaderFieldRemoved += new EventHandler<GridHeaderEventArgs>(GridHeader_ColumnFieldRemoved);
                    this.gridHeader.ColumnHeaderWidthChanged += new EventHandler<GridHeaderEventArgs>(GridHeader_ColumnWidthChanged);
                }
            }
        }

        /// <summary>
        /// Unlike the other color setters, this one does not call Invalidate. The new color appears
        /// only at the next repaint.
        /// </summary>
        public System.Drawing.Color GridLineColor
        {
            get { return this.gridLineColor; }
            set
            {
                this.gridLineColor = value;
            }
        }

        /// <summary>
        /// The control repaints only when the value changes.
        /// </summary>
        public bool HideSelection
        {
            get { return this.hideSelection; }
            set
            {
                if (this.hideSelection != value)
                {
                    this.hideSelection = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// GetNodeContentMaxLength reads this list. A row's width includes the image width only
        /// when the list holds at least one image.
        /// </summary>
        public System.Windows.Forms.ImageList ImageList
        {
            get { return this.imageList; }
        }

        /// <summary>
        /// Reads and writes go straight to the combo box editor, so that editor must already exist
        /// when this property is used.
        /// </summary>
        public int NodeFieldComboBoxMaxDropDownItems
        {
            get { return this.nodeFieldComboBox.MaxDropDownItems; }
            set { this.nodeFieldComboBox.MaxDropDownItems = value; }
        }

        /// <summary>
        /// Returns the date picker editor's current value as it stands. The date picker must
        /// already exist.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.DateTime NodeFieldDateTimePickerValue
        {
            get { return this.nodeFieldDTPicker.Value; }
        }

        /// <summary>
        /// The flag is kept in a field and also pushed to the grid text box, which must already
        /// exist when the property is set.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool NodeFieldTextBoxMultiline
        {
            get { return this.nodeFieldTextBoxMultiline; }
            set
            {
                this.nodeFieldTextBoxMultiline = value;
                this.nodeFieldGridTextBox.Multiline = value;
            }
        }

        /// <summary>
        /// Returns whatever text the grid text box editor holds at the moment.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string NodeFieldTextBoxText
        {
            get { return this.nodeFieldGridTextBox.Text; }
        }

        /// <summary>
        /// The style lives only on the grid text box, so get and set both require that editor to
        /// exist.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public GridTextBoxStyle NodeFieldTextBoxStyle
        {
            get { return this.nodeFieldGridTextBox.Style; }
            set { this.nodeFieldGridTextBox.Style = value; }
        }

        /// <summary>
        /// Values below 10 are ignored and no error is raised. An accepted value recounts how many
        /// rows fit the current height, then RefreshDisplay rebuilds the rows. For example, a
        /// Height of 200 with a height of 20 and no footer gives 10 rows.
        /// </summary>
        public float NodeHeight
        {
            get { return this.nodeHeight; }
            set
            {
                if (value >= 10F)
                {
                    this.nodeHeight = value;
                    this.visibleNodeCount = this.GetVisibleNodeCount(this.Height);
                    this.GetVisibleNodes(this.visibleNodeCount);
                    RefreshDisplay();
                }
            }
        }

        /// <summary>
        /// No repaint happens here. The indent is used per level when widths are computed: a row at
        /// Level 3 is offset by 2 × NodeIndent in GetNodeContentMaxLength.
        /// </summary>
        public int NodeIndent
        {
            get { return this.nodeIndent; }
            set
            {
                this.nodeIndent = value;
            }
        }

        /// <summary>
        /// Holds the top-level nodes. LoadNodes adds root clones here, and AddNode places children
        /// under parents it finds in NodesAll.
        /// </summary>
        public NodeCollection Nodes
        {
            get { return this.nodes; }
        }

        /// <summary>
        /// EnsureVisible compares positions in this list with the first and last visible rows, and
        /// ExpandCollapseNode walks NextNode in the same way. Both rely on this list following row
        /// order.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ReadOnlyNodeCollection NodesAll
        {
            get { return this.nodesAll; }
        }

        /// <summary>
        /// The value is only stored; setting it does not repaint.
        /// </summary>
        public string PathSeperator
        {
            get { return this.pathSeperator; }
            set
            {
                this.pathSeperator = value;
            }
        }

        /// <summary>
        /// The eight Inactive... color properties that follow all store the new color and repaint
        /// on every assignment, even when the color does not change.
        /// </summary>
        public System.Drawing.Color InactiveSelectedIndexNodeBackColor
        {
            get { return this.inactiveSelectedIndexNodeBackColor; }
            set
            {
                this.inactiveSelectedIndexNodeBackColor = value;
                this.Invalidate();
            }
        }

        public System.Drawing.Color InactiveSelectedIndexNodeBorderColor
        {
            get { return this.inactiveSelectedIndexNodeBorderColor; }
            set
            {
                this.inactiveSelectedIndexNodeBorderColor = value;
                this.Invalidate();
            }
        }

        public System.Drawing.Color InactiveSelectedIndexNodeSelectedFieldBackColor
        {
            get { return this.inactiveSelectedIndexNodeSelectedFieldBackColor; }
            set
            {
                this.inactiveSelectedIndexNodeSelectedFieldBackColor = value;
                this.Invalidate();
            }
        }

        public System.Drawing.Color InactiveSelectedIndexNodeSelectedFieldBorderColor
        {
            get { return this.inactiveSelectedIndexNodeSelectedFieldBorderColor; }
            set
            {
                this.inactiveSelectedIndexNodeSelectedFieldBorderColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The same store-and-repaint pattern applies, here to the whole selected row rather than
        /// the selected-index row.
        /// </summary>
        public System.Drawing.Color InactiveSelectedNodeBackColor
        {
            get { return this.inactiveSelectedNodeBackColor; }
            set
            {
                this.inactiveSelectedNodeBackColor = value;
                this.Invalidate();
            }
        }

        public System.Drawing.Color InactiveSelectedNodeBorderColor
        {
            get { return this.inactiveSelectedNodeBorderColor; }
            set
            {
                this.inactiveSelectedNodeBorderColor = value;
                this.Invalidate();
            }
        }

        public System.Drawing.Color InactiveSelectedNodeSelectedFieldBackColor
        {
            get { return this.inactiveSelectedNodeSelectedFieldBackColor; }
            set
            {
                this.inactiveSelectedNodeSelectedFieldBackColor = value;
                this.Invalidate();
            }
        }

        public System.Drawing.Color InactiveSelectedNodeSelectedFieldBorderColor
        {
            get { return this.inactiveSelectedNodeSelectedFieldBorderColor; }
            set
            {
                this.inactiveSelectedNodeSelectedFieldBorderColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Turning multi-select off clears the Shift anchor that SelectNextNode and
        /// SelectPreviousNode compare rows against. Nodes that are already selected are not
        /// deselected here.
        /// </summary>
        public bool MultiSelect
        {
            get { return this.multiSelect; }
            set
            {
                this.multiSelect = value;
                if (!this.multiSelect && this.multiSelectedFirstNode != null)
                {
                    this.multiSelectedFirstNode = null;
                }
            }
        }

        /// <summary>
        /// This is an index into the fixed or the dynamic column list; which one depends on the
        /// selected span type, as in BeginEditNodeField.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int SelectedGridHeaderColumnIndex
        {
            get { return this.selectedColumnHeaderIndex; }
        }

        [System.ComponentModel.Browsable(false)]
        internal GarveVik.WinFormCtl.Windows.Forms.Node SelectedNode
        {
            get { return this.selectedNode; }
        }

        /// <summary>
        /// Holds every selected node. ExpandCollapseSelectedNode acts only on the first entry.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ReadOnlyNodeCollection SelectedNodes
        {
            get { return this.selectedNodes; }
        }

        [System.ComponentModel.Browsable(false)]
        public GarveVik.WinFormCtl.Windows.Forms.NodeField SelectedNodeField
        {
            get { return this.selectedNodeField; }
        }

        /// <summary>
        /// This is the field index inside the selected column header. It is kept together with the
        /// column index and the span type.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int SelectedNodeFieldIndex
        {
            get { return this.selectedColumnHeaderFieldIndex; }
        }

        /// <summary>
        /// Gives the selected row's position among the visible rows, recomputed by RefreshDisplay
        /// through GetVisibleNodeIndex. SelectNextNode treats a negative value as a row that is not
        /// on screen.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int SelectedNodeOffset
        {
            get { return this.selectedNodeOffset; }
        }

        /// <summary>
        /// For fixed columns this equals the column index, for dynamic columns it is the fixed
        /// column count plus the column index, and for the tree column it is -1. See
        /// SelectFirstNodeField.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int SelectedNodeSpanIndex
        {
            get { return this.selectedNodeSpanIndex; }
        }

        /// <summary>
        /// A change recounts the rows, because footer rows take height, and refreshes the display.
        /// It then reports the first footer node as added when the footer is shown, or removed when
        /// it is hidden. No event is raised when there are no footer nodes, no handler is attached,
        /// or MessageBlocked is set.
        /// </summary>
        public bool ShowFooter
        {
            get { return this.showFooter; }
            set
            {
                if (this.showFooter != value)
                {
                    this.showFooter = value;
                    this.visibleNodeCount = this.GetVisibleNodeCount(this.Height);
                    this.RefreshDisplay();

                    if (this.showFooter)
                    {
                        if (this.footerNodes.Count > 0 && NodeAdded != null && !MessageBlocked)
                        {
                            NodeAdded(this, new ViewEventArgs(this.footerNodes[0]));
                        }
                    }
                    else
                    {
                        if (this.footerNodes.Count > 0 && NodeRemoved != null && !MessageBlocked)
                        {
                            NodeRemoved(this, new ViewEventArgs(this.footerNodes[0]));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the smaller of the rows that fit and the rows actually collected. For example,
        /// if 10 rows fit but only 4 nodes are visible, the result is 4.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int VisibleNodeCount
        {
            get
            {
                if (this.visibleNodes.Count >= this.visibleNodeCount)
                    return this.visibleNodeCount;
                else
                    return this.visibleNodes.Count;
            }
        }

        /// <summary>
        /// Counts the rows not hidden by collapsing. ExpandCollapseNode adjusts it one node at a
        /// time, Clear sets it to 0, and the Filter setter recomputes it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int VisibleNodeCountAll
        {
            get { return this.visibleNodeCountAll; }
        }

        /// <summary>
        /// The control repaints only when the position changes.
        /// </summary>
        internal int DraggingLineX
        {
            get { return this.draggingLineX; }
            set
            {
                if (this.draggingLineX != value)
                {
                    this.draggingLineX = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// The order matters. The filter text is given to nodeFilter first, then every node is
        /// revalidated, which can expand or collapse it. Only after that are the visible and
        /// matching counts recomputed and the display refreshed, and NodeFiltered is raised last.
        /// Assigning the current value does nothing.
        /// </summary>
        internal string Filter
        {
            get
            {
                return this.filter;
            }
            set
            {
                if (this.filter != value)
                {
                    this.filter = value;
                    this.nodeFilter.Filter = value;
                    FilterValidate(this.nodesAll);
                    this.visibleNodeCountAll = GetVisibleNodeCountAll();
                    this.filterValidatedNodeCount = GetFilterValidatedNodeCount();
                    this.RefreshDisplay();
                    if (NodeFiltered != null)
                    {
                        NodeFiltered(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Only forwards the value to nodeFilter. It neither revalidates the nodes nor repaints.
        /// </summary>
        internal string FilterHeader
        {
            get { return this.nodeFilter.FilterHeader; }
            set
            {
                if (this.nodeFilter.FilterHeader != value)
                {
                    this.nodeFilter.FilterHeader = value;
                }
            }
        }

        internal bool FilterIsReady
        {
            get
            {
                return this.nodeFilter.FilterIsReady;
            }
        }

        /// <summary>
        /// This count is recomputed only when the Filter setter runs.
        /// </summary>
        internal int FilterValidatedNodeCount
        {
            get { return this.filterValidatedNodeCount; }
        }

        /// <summary>
        /// The control repaints only when the flag changes.
        /// </summary>
        internal bool ShowDraggingLine
        {
            get { return this.showDraggingLine; }
            set
            {
                if (this.showDraggingLine != value)
                {
                    this.showDraggingLine = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// No repaint is triggered here.
        /// </summary>
        internal bool ShowGridLine
        {
            get { return this.showGridLine; }
            set
            {
                this.showGridLine = value;
            }
        }

        /// <summary>
        /// Negative values and the current value are ignored; there is no upper bound check here.
        /// The previous index is passed to the RefreshDisplay overload before
        /// TopMostVisibleNodeIndexChanged is raised.
        /// </summary>
        internal int TopMostVisibleNodeIndex
        {
            get {
                return topMostVisibleNodeIndex;
            }
            set {
                if (value >= 0 && this.topMostVisibleNodeIndex != value)
                {
                    int tempTopMostVisibleNodeIndex = this.topMostVisibleNodeIndex;
                    this.topMostVisibleNodeIndex = value;
                    this.RefreshDisplay(tempTopMostVisibleNodeIndex);
                    if (TopMostVisibleNodeIndexChanged != null)
                    {
                        TopMostVisibleNodeIndexChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// RefreshDisplay reassigns the underlying field. Read this property again after a refresh
        /// instead of keeping the collection it returned.
        /// </summary>
        internal ReadOnlyNodeCollection VisibleNodes
        {
            get { return this.visibleNodes; }
        }

        /// <summary>
        /// Expands every collapsed ancestor, then scrolls one row at a time until the node is among
        /// the visible rows. The scrolling goes through the ScrollUp and ScrollDown handlers, so with no handler
        /// attached nothing scrolls. A null node is ignored.
        /// </summary>
        internal void EnsureVisible(Node node)
        {
            if (node == null)
            {
                return;
            }
            // Walks from the node's parent up to the root. Each collapsed ancestor gets its
            // Expanded flag set before ExpandCollapseNode runs, because that method only unhides
            // descendants whose ancestors are all expanded.
            Node nodeParent = node.Parent;

            if (nodeParent != null)
            {
                do
                {
                    if (!nodeParent.Expanded)
                    {
                        nodeParent.Expanded = true;
                        this.ExpandCollapseNode(nodeParent, true);
                    }
                    nodeParent = nodeParent.Parent;
                } while (nodeParent != null);
            }

            // Positions in nodesAll act as row numbers: a node placed before the first visible row
            // is above the view. Indexing visibleNodes[0] assumes at least one row is visible.
            if (ScrollUp != null && this.nodesAll.IndexOf(node) < this.nodesAll.IndexOf(this.visibleNodes[0]))
            {
                // The loop ends once the node is among the visible rows or the top row is the
                // first node in nodesAll. One further ScrollUp is raised after the loop.
                do
                {
                    if (ScrollUp != null)
                    {
                        ScrollUp(this, System.EventArgs.Empty);
                    }
                } while (!this.visibleNodes.Contains(node) && this.visibleNodes[0] != this.nodesAll[0]);
                if (ScrollUp != null)
                {
                    ScrollUp(this, System.EventArgs.Empty);
                }
            }
            // This is the downward counterpart of the upward check. It stops once the node is
            // visible or the last row is the last node, then raises two further ScrollDown calls.
            if (ScrollDown != null && this.nodesAll.IndexOf(node) > this.nodesAll.IndexOf(this.visibleNodes[this.visibleNodes.Count - 1]))
            {
                do
                {
                    if (ScrollDown != null)
                    {
                        ScrollDown(this, System.EventArgs.Empty);
                    }
                } while (!this.visibleNodes.Contains(node) && this.visibleNodes[this.visibleNodes.Count - 1] != this.nodesAll[this.nodesAll.Count - 1]);
                if (ScrollDown != null)
                {
                    ScrollDown(this, System.EventArgs.Empty);
                    ScrollDown(this, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// This is a linear scan of nodesAll. When IDs repeat, the first node in row order is
        /// returned; null is returned when no node has the ID.
        /// </summary>
        internal Node FindNode(int id)
        {
            for (int i = 0; i < this.nodesAll.Count; i++)
            {
                if (this.nodesAll[i].ID == id)
                {
                    return this.nodesAll[i];
                }
            }
            return null;
        }

        /// <summary>
        /// BuildNodeFields fills the new node before it is returned. The node is not added to any
        /// collection here.
        /// </summary>
        internal Node NewNode()
        {
            Node newNode = new Node();
            this.BuildNodeFields(newNode);
            return newNode;
        }

        /// <summary>
        /// Only the first node with the matching ID receives the child. If no node has that ID, the
        /// child is silently not added. The flag and the parent index are set only for the duration
        /// of the Add call, so code run by that call can read them.
        /// </summary>
        internal void AddNode(Node node, int parentID)
        {
            for (int i = 0; i < this.nodesAll.Count; i++)
            {
                if (this.nodesAll[i].ID == parentID)
                {
                    this.agencyLoad = true;
                    this.parentNodeIndexforAddingChildNode = i;
                    this.nodesAll[i].Nodes.Add(node);
                    this.agencyLoad = false;
                    break;
                }
            }
        }

        /// <summary>
        /// The cleaningNode flag stays set until every collection is emptied and the display
        /// refreshed. Node handlers are unhooked while nodesAll still lists every node. NodeCleared
        /// is raised only after the flag is cleared.
        /// </summary>
        internal void Clear()
        {
            this.cleaningNode = true;
            this.ResetMouseDragSelectedNodes();
            foreach (Node node in this.nodesAll)
            {
                this.UnhookNodeEventHandler(node);
            }
            if (this.nodes.Count > 0)
            {
                this.nodes.Clear();
            }
            if (this.nodesAll.Count > 0)
            {
                this.nodesAll.Clear();
            }
            if (this.visibleNodes.Count > 0)
            {
                this.visibleNodes.Clear();
            }
            this.topMostVisibleNode = null;
            this.topMostVisibleNodeIndex = 0;
            this.visibleNodeCountAll = 0;
            this.RefreshDisplay();
            this.cleaningNode = false;
            if (NodeCleared != null)
            {
                NodeCleared(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only cells in fixed or dynamic columns can be edited here; the tree column never opens
        /// an editor. The checks run in order: an Integer or Decimal cell on a node with children
        /// and CollectChild set, a read-only column field, a read-only cell, and an Unknown data
        /// type. Any one of them stops the edit before ShowNodeFieldControl is called.
        /// </summary>
        internal void BeginEditNodeField()
        {
            if (this.selectedNode == null)
            {
                return;
            }
            if (this.selectedNodeSpanType != NodeSpanType.FixedList && this.selectedNodeSpanType != NodeSpanType.DynamicList)
            {
                return;
            }
            // The column index and field index are used as they stand, so they must point at an
            // existing column and field of the selected span type.
            bool isFixed = this.selectedNodeSpanType == NodeSpanType.FixedList;
            GarveVik.WinFormCtl.Shared.ControlDataType dataType = isFixed
                ? this.gridHeader.FixedColumnHeaders[this.selectedColumnHeaderIndex].Fields[this.selectedColumnHeaderFieldIndex].DataType
                : this.gridHeader.DynamicColumnHeaders[this.selectedColumnHeaderIndex].Fields[this.selectedColumnHeaderFieldIndex].DataType;
            bool headerReadOnly = isFixed
                ? this.gridHeader.FixedColumnHeaders[this.selectedColumnHeaderIndex].Fields[this.selectedColumnHeaderFieldIndex].ReadOnly
                : this.gridHeader.DynamicColumnHeaders[this.selectedColumnHeaderIndex].Fields[this.selectedColumnHeaderFieldIndex].ReadOnly;
            if (dataType == GarveVik.WinFormCtl.Shared.ControlDataType.Integer ||
                dataType == GarveVik.WinFormCtl.Shared.ControlDataType.Decimal)
            {
                if (this.selectedNode.Nodes.Count > 0 && this.selectedNode.CollectChild)
                {
                    return;
                }
            }
            if (headerReadOnly)
            {
                return;
            }
            // The cell is addressed by the selected span index together with the selected field
            // index.
            if (this.selectedNode.Spans[this.selectedNodeSpanIndex][this.selectedColumnHeaderFieldIndex].ReadOnly)
            {
                return;
            }
            if (dataType == GarveVik.WinFormCtl.Shared.ControlDataType.Unknown)
            {
                return;
            }
            this.ShowNodeFieldControl();
        }

        /// <summary>
        /// The grid text box edit is finished before the editor is hidden and focus returns to the
        /// view.
        /// </summary>
        internal void EndEditNodeField()
        {
            this.EndEditNodeFieldGridTextBox();
            this.HideNodeFieldControl();
        }

        /// <summary>
        /// BeforeSelectedNodeChange can cancel the selection. When no row is visible, nothing
        /// happens and no event is raised.
        /// </summary>
        internal void SelectFirstNode()
        {
            Node firstVisibleNode = this.GetFirstVisibleNode();
            if (firstVisibleNode != null)
            {
                if (BeforeSelectedNodeChange != null)
                {
                    ViewCancelEventArgs e = new ViewCancelEventArgs(firstVisibleNode);
                    BeforeSelectedNodeChange(this, e);
                    if (e.Cancel)
                    {
                        return;
                    }
                }
                firstVisibleNode.selected = true;
                this.DoNodeSelectedChanged(firstVisibleNode);
            }
        }

        internal void SelectFirstNodeField()
        {
            int spanIndex = 0;
            int columnHeaderIndex = 0;
            int selectedNodeSpanIndex = 0;
            NodeSpanType nodeSpanType = NodeSpanType.Unknown;
            bool selected = false;
            // An open editor is closed first, when ValidateBeforeSelectedNodeFieldIndexChange
            // allows it, so the old field is finished before the selection moves.
            if (this.ValidateBeforeSelectedNodeFieldIndexChange(this.selectedColumnHeaderIndex, this.selectedColumnHeaderFieldIndex, this.selectedNodeSpanType))
            {
                this.EndEditNodeField();
            }
            // The tree column wins whenever it has any field, and its span index is -1. Otherwise
            // the first fixed column with a visible field is used, then the first dynamic one.
            if (this.gridHeader.TreeColumnHeader.Fields.Count > 0)
            {
                spanIndex = 0;
                columnHeaderIndex = 0;
                selectedNodeSpanIndex = -1;
                nodeSpanType = NodeSpanType.Tree;
                selected = true;
            }
            if (!(selected || this.gridHeader.FixedColumnHeaders.Count <= 0))
            {
                for (int i = 0; i < this.gridHeader.FixedColumnHeaders.Count; i++)
                {
                    // The ref argument is what later goes to SetSelectedNewNodeField as the field
                    // index, even though the local variable is named columnHeaderIndex.
                    if (Fundamental.ColumnHeaderHaveNextVisibleFields(this.gridHeader.FixedColumnHeaders[i], 0, ref columnHeaderIndex))
                    {
                        spanIndex = i;
                        selectedNodeSpanIndex = i;
                        nodeSpanType = NodeSpanType.FixedList;
                        selected = true;
                        break;
                    }
                }
            }
            if (!(selected || this.gridHeader.DynamicColumnHeaders.Count <= 0))
            {
                for (int i = 0; i < this.gridHeader.DynamicColumnHeaders.Count; i++)
                {
                    if (Fundamental.ColumnHeaderHaveNextVisibleFields(this.gridHeader.DynamicColumnHeaders[i], 0, ref columnHeaderIndex))
                    {
                        spanIndex = i;
                        // Dynamic span indexes come after the fixed ones. For example, with 3
                        // fixed columns, dynamic column 1 gets span index 4.
                        selectedNodeSpanIndex = this.gridHeader.FixedColumnHeaders.Count + i;
                        nodeSpanType = NodeSpanType.DynamicList;
                        selected = true;
                        break;
                    }
                }
            }

            if (selected)
            {
                this.SetSelectedNewNodeField(spanIndex, columnHeaderIndex, selectedNodeSpanIndex, nodeSpanType);
            }
        }

        internal void SelectNextNodeField()
        {
            // When SelectNextField reports no move, the editor is left as it is.
            if (!this.SelectNextField())
                return;

            if (this.clickEdit)
            {
                this.BeginEditNodeField();
                return;
            }
            this.HideNodeFieldControl();
        }

        /// <summary>
        /// A column index outside the chosen list is ignored. The field index is the starting point
        /// for the search for a visible field. If none is found, the selection stays, but any open
        /// editor has already been ended.
        /// </summary>
        internal void SelectNodeField(GarveVik.WinFormCtl.Windows.Forms.NodeSpanType nodeSpanType, int columnHeaderIndex, int columnHeaderFieldIndex)
        {
            if (this.ValidateBeforeSelectedNodeFieldIndexChange(this.selectedColumnHeaderIndex, this.selectedColumnHeaderFieldIndex, this.selectedNodeSpanType))
            {
                this.EndEditNodeField();
            }
            int newSpanIndex = -1, newFieldIndex = -1;
            if (nodeSpanType == NodeSpanType.FixedList && columnHeaderIndex < this.gridHeader.FixedColumnHeaders.Count)
            {
                if (Fundamental.ColumnHeaderHaveNextVisibleFields(this.gridHeader.FixedColumnHeaders[columnHeaderIndex], columnHeaderFieldIndex, ref newFieldIndex))
                {
                    newSpanIndex = columnHeaderIndex;
                    this.SetSelectedNewNodeField(columnHeaderIndex, newFieldIndex, newSpanIndex, nodeSpanType);
                }
            }
            if (nodeSpanType == NodeSpanType.DynamicList && columnHeaderIndex < this.gridHeader.DynamicColumnHeaders.Count)
            {
                if (Fundamental.ColumnHeaderHaveNextVisibleFields(this.gridHeader.DynamicColumnHeaders[columnHeaderIndex], columnHeaderFieldIndex, ref newFieldIndex))
                {
                    newSpanIndex = this.gridHeader.FixedColumnHeaders.Count + columnHeaderIndex;
                    this.SetSelectedNewNodeField(columnHeaderIndex, newFieldIndex, newSpanIndex, nodeSpanType);
                }
            }
        }

        internal void SelectNextNode()
        {
            // With nothing selected, the first visible row is selected. The BeforeSelectedNodeChange handler can veto
            // this, and it is given the same candidate that is then selected.
            if (this.selectedNode == null)
            {
                if (BeforeSelectedNodeChange != null)
                {
                    Node firstVisibleNode = this.GetFirstVisibleNode();
                    ViewCancelEventArgs e = new ViewCancelEventArgs(firstVisibleNode);
                    BeforeSelectedNodeChange(this, e);
                    if (e.Cancel)
                    {
                        return;
                    }
                }
                Node node = this.GetFirstVisibleNode();
                if (node == null)
                {
                    return;
                }
                node.selected = true;
                this.DoNodeSelectedChanged(node);
                return;
            }
            // The candidate row is the next visible node after the selected one.
            Node nextVisibleNode = this.GetNextVisibleNode(this.selectedNode, 1);
            if (nextVisibleNode != null)
            {
                if (BeforeSelectedNodeChange != null)
                {
                    ViewCancelEventArgs e = new ViewCancelEventArgs(nextVisibleNode);
                    BeforeSelectedNodeChange(this, e);
                    if (e.Cancel)
                    {
                        return;
                    }
                }
                // With Shift held in multi-select, moving down while the current row sits above
                // the anchor (a smaller Bound.Y) shrinks the range, so the current row is
                // deselected.
                if (this.multiSelect && this.shiftKeyPressed && this.selectedNode != this.multiSelectedFirstNode && this.selectedNode.Bound.Y < this.multiSelectedFirstNode.Bound.Y)
                {
                    this.selectedNode.Selected = false;
                    this.Invalidate();
                }
                // With Ctrl held in multi-select, the selection does not move. Only the scroll
                // check below still runs.
                if (!this.multiSelect || (this.multiSelect && !this.controlKeyPressed))
                {
                    nextVisibleNode.selected = true;
                    this.DoNodeSelectedChanged(nextVisibleNode);
                }
                // A scroll is requested when the row after the selected offset would reach the
                // area above the footer, or when the offset is negative. For example, with a row
                // height of 20, a Height of 200 and one footer node shown, the limit is 180, so an
                // offset of 8 gives 20 × 9 = 180 and a scroll is requested.
                if (((this.nodeHeight * (this.selectedNodeOffset + 1) >= this.Height - ((this.showFooter) ? this.footerNodes.Count * this.nodeHeight : 0))) || this.selectedNodeOffset < 0)
                {
                    if (ScrollDown != null)
                    {
                        ScrollDown(this, System.EventArgs.Empty);
                    }
                }
            }
            else
            {
                // At the last visible node there is nothing to select, but a scroll is still
                // requested.
                if (ScrollDown != null)
                {
                    ScrollDown(this, System.EventArgs.Empty);
                }
            }
        }

        internal void SelectPreviousNode()
        {
            if (this.selectedNode == null)
            {
                if (BeforeSelectedNodeChange != null)
                {
                    Node firstVisibleNode = this.GetFirstVisibleNode();
                    ViewCancelEventArgs e = new ViewCancelEventArgs(firstVisibleNode);
                    BeforeSelectedNodeChange(this, e);
                    if (e.Cancel)
                    {
                        return;
                    }
                }
                Node node = this.GetFirstVisibleNode();
                if (node == null)
                {
                    return;
                }
                node.selected = true;
                this.DoNodeSelectedChanged(node);
                return;
            }
            // Unlike SelectNextNode, this method scrolls only when the new row is not among the
            // visible rows. When there is no previous node, nothing happens at all.
            Node previousVisibleNode = this.GetPreviousVisibleNode(this.selectedNode, 1);
            if (previousVisibleNode != null)
            {
                if (BeforeSelectedNodeChange != null)
                {
                    ViewCancelEventArgs e = new ViewCancelEventArgs(previousVisibleNode);
                    BeforeSelectedNodeChange(this, e);
                    if (e.Cancel)
                    {
                        return;
                    }
                }
                // This mirrors SelectNextNode. Moving up while the current row lies below the
                // anchor shrinks the Shift range, so the current row is deselected.
                if (this.multiSelect && this.shiftKeyPressed && this.selectedNode != this.multiSelectedFirstNode && this.selectedNode.Bound.Y > this.multiSelectedFirstNode.Bound.Y)
                {
                    this.selectedNode.Selected = false;
                    this.Invalidate();
                }
                if (!this.multiSelect || (this.multiSelect && !this.controlKeyPressed))
                {
                    previousVisibleNode.selected = true;
                    this.DoNodeSelectedChanged(previousVisibleNode);
                }
                if (!this.visibleNodes.Contains(previousVisibleNode))
                {
                    if (ScrollUp != null)
                    {
                        ScrollUp(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Sets batchLoad. It is paired with DoEndLoad, as LoadNodes does around adding its clones.
        /// </summary>
        internal void DoBeginLoad()
        {
            this.batchLoad = true;
        }

        internal void DoEndLoad()
        {
            // Ends the batch by calling the View_EndLoad handler directly with empty arguments.
            this.View_EndLoad(this ,System.EventArgs.Empty);
        }

        /// <summary>
        /// Draws the unchecked ring first, then a 4×4 dot centered in the checkbox rectangle. The
        /// offsets use integer division: a rectangle at X 10 and Width 13 puts the dot at 10 + 9/2
        /// = 14. When disabled, both gradient ends use the single inactive color.
        /// </summary>
        internal void DrawRadioButtonChecked(System.Drawing.RectangleF rec, PaintEventArgs e, bool Enabled)
        {
            this.DrawRadioButtonUnChecked(rec, e, Enabled);
            Rectangle rectangle2 = Fundamental.GetNodeCheckBoxRectangle(rec);
            RectangleF rectF = new RectangleF();
            rectF.Width = 4F;
            rectF.Height = 4F;
            rectF.X = rectangle2.X + (rectangle2.Width - 4) / 2;
            rectF.Y = rectangle2.Y + (rectangle2.Height - 4) / 2;
            this.mpathCore = new System.Drawing.Drawing2D.GraphicsPath();
            this.mpathCore.AddArc(rectF, 0F, 360F);
            if (Enabled)
            {
                this.fieldControlCoreLinearGradientBrush = new LinearGradientBrush(rectF, this.nodeFieldCoreShaderTopLeft, this.nodeFieldCoreShaderBottomRight, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
                e.Graphics.DrawArc(new System.Drawing.Pen(this.nodeFieldCoreShaderBottomRight, 1F), rectF, 270F, 360F);
                rectF.Width -= 1F;
                rectF.Height -= 1F;
                e.Graphics.FillPath(this.fieldControlCoreLinearGradientBrush, this.mpathCore);
            }
            else
            {
                this.fieldControlCoreLinearGradientBrush = new LinearGradientBrush(rectF, this.nodeFieldControlCoreInactive, this.nodeFieldControlCoreInactive, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
                e.Graphics.DrawArc(new System.Drawing.Pen(this.nodeFieldControlCoreInactive, 1F), rectF, 270F, 360F);
                rectF.Width -= 1F;
                rectF.Height -= 1F;
                e.Graphics.FillPath(this.fieldControlCoreLinearGradientBrush, this.mpathCore);
            }
        }

        /// <summary>
        /// Anti-aliasing is turned on for the caller's Graphics and left on after this method
        /// returns. The circle comes from the checkbox rectangle. When disabled, the fill is the
        /// Window color and the inactive border pen is used.
        /// </summary>
        internal void DrawRadioButtonUnChecked(System.Drawing.RectangleF rec, PaintEventArgs e, bool Enabled)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rectangle1 = Fundamental.GetNodeCheckBoxRectangle(rec);
            this.mpathCheck = new System.Drawing.Drawing2D.GraphicsPath();
            this.mpathCheck.AddArc(rectangle1, 0F, 360F);
            if (Enabled)
            {
                this.fieldControlContentLinearGradientBrush = new LinearGradientBrush(rectangle1, this.nodeFieldControlShaderTopLeft, this.nodeFieldControlShaderBottomRight, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
                e.Graphics.FillPath(this.fieldControlContentLinearGradientBrush, this.mpathCheck);
                e.Graphics.DrawPath(this.fieldControlBorderPen, this.mpathCheck);
            }
            else
            {
                this.fieldControlContentLinearGradientBrush = new LinearGradientBrush(rectangle1, Color.FromKnownColor(System.Drawing.KnownColor.Window), Color.FromKnownColor(System.Drawing.KnownColor.Window), System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
                e.Graphics.FillPath(this.fieldControlContentLinearGradientBrush, this.mpathCheck);
                e.Graphics.DrawPath(this.fieldControlBorderInactivePen, this.mpathCheck);
            }
        }

        /// <summary>
        /// Descendants are the nodes that follow in the NextNode chain with a greater Level. This
        /// method does not change node.Expanded; callers set the flag first, as EnsureVisible does.
        /// </summary>
        internal void ExpandCollapseNode(Node node, bool Expanded)
        {
            if (node == null)
            {
                return;
            }
            Node nextNode = node.NextNode;
            // The last node in the chain has no NextNode, so the method returns early and
            // NodeExpansionChanged is not raised. For any other node the event is raised, even
            // when the node has no children.
            if (nextNode == null)
            {
                return;
            }
            int numNodesCollapsed = 0,numNodesExpanded = 0;
            if (nextNode.Level > node.Level)
            {
                do
                {
                    if (Expanded)
                    {
                        // Expanding unhides only descendants whose ancestors are all expanded, so
                        // collapsed sub-branches stay hidden. Collapsing hides any descendant with
                        // a collapsed ancestor. Each change moves visibleNodeCountAll by one.
                        if (this.GetParentsExpandedProperty(nextNode) && nextNode.Hide)
                        {
                            nextNode.Hide = false;
                            this.visibleNodeCountAll++;
                            numNodesExpanded ++ ;
                        }
                    }
                    else
                    {
                        if (!this.GetParentsExpandedProperty(nextNode) && !nextNode.Hide)
                        {
                            nextNode.Hide = true;
                            this.visibleNodeCountAll--;
                            numNodesCollapsed ++ ;
                        }
                    }
                    nextNode = nextNode.NextNode;
                } while (nextNode != null && nextNode.Level > node.Level);
                this.RefreshDisplay();
            }
            if (NodeExpansionChanged != null)
            {
                NodeExpansionChanged(this, System.EventArgs.Empty);
            }

            if (!Expanded)
            {
                // After a collapse, SetTopMostVisibleNode is called, because rows above or at the
                // top of the view may have been hidden.
                this.SetTopMostVisibleNode();
            }
        }

        /// <summary>
        /// Acts only on the first selected node and does not change its Expanded flag.
        /// </summary>
        internal void ExpandCollapseSelectedNode(bool Expanded)
        {
            if (selectedNodes.Count == 0)
            {
                return;
            }
            ExpandCollapseNode(selectedNodes[0], Expanded);
        }

        /// <summary>
        /// For each node, stores both its own match and its tree match. While the filter is ready,
        /// nodes that match either way are expanded and the rest are collapsed. Otherwise only
        /// nodes that match neither way and are expanded get collapsed. Only the Expanded flag
        /// changes here; the Hide state is not touched.
        /// </summary>
        internal void FilterValidate(ReadOnlyNodeCollection filtingNodes)
        {
            foreach (Node node in filtingNodes)
            {
                node.FilterValidated = this.nodeFilter.Validate(node);
                node.NodeTreeFilterValidated = this.nodeFilter.ValidateTree(node);

                if (this.nodeFilter.FilterIsReady)
                {
                    if (node.FilterValidated || node.NodeTreeFilterValidated)
                    {
                        if (!node.Expanded)
                        {
                            node.Expanded = true;
                        }
                    }
                    else
                    {
                        if (!node.FilterValidated && !node.NodeTreeFilterValidated)
                        {
                            if (node.Expanded)
                            {
                                node.Expanded = false;
                            }
                        }
                    }
                }
                else
                {
                    if (!node.FilterValidated && !node.NodeTreeFilterValidated && node.Expanded)
                    {
                        node.Expanded = false;
                    }
                }
            }
        }

        /// <summary>
        /// Checks only the node's own match and leaves its expansion unchanged.
        /// </summary>
        internal bool FilterValidate(Node node)
        {
            return this.nodeFilter.Validate(node);
        }

        /// <summary>
        /// A node counts as similar when its Text, ID, Code, Level and span count are all equal,
        /// and the first such node in nodesAll is returned. LoadNodes uses this to find the clone
        /// of a node from the source list.
        /// </summary>
        internal Node GetSimilarNode(Node sourceNode)
        {
            if (sourceNode == null)
            {
                return null;
            }
            foreach (Node node in this.nodesAll)
            {
                if (sourceNode.Text == node.Text && sourceNode.ID == node.ID && sourceNode.Code == node.Code && sourceNode.Level == node.Level && sourceNode.Spans.Count == node.Spans.Count)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Counts a partly shown last row by rounding. Math.Round rounds halves to even, so with a
        /// row height of 20: 205 gives 10.25 → 10, 215 gives 10.75 → 11, and 210 gives 10.5 → 10.
        /// Shown footer rows are subtracted first.
        /// </summary>
        internal int GetVisibleNodeCount(int desiredHeight)
        {
            if (this.showFooter)
            {
                return (int)System.Math.Round(((desiredHeight - this.footerNodes.Count * this.nodeHeight) / this.nodeHeight));
            }
            else
            {
                return (int)System.Math.Round((desiredHeight / this.nodeHeight));
            }
        }

        /// <summary>
        /// Truncates instead of rounding, so only whole rows count: 215 / 20 = 10.75 gives 10.
        /// </summary>
        internal int GetFullyDisplayedVisibleNodeCount(int desiredHeight)
        {
            if (this.showFooter)
            {
                return (int)((desiredHeight - this.footerNodes.Count * this.nodeHeight) / this.nodeHeight);
            }
            else
            {
                return (int)(desiredHeight / this.nodeHeight);
            }
        }

        /// <summary>
        /// Measures only the visible rows. Each row's width is (Level − 1) × NodeIndent, plus the
        /// indicator size, plus the image width when both image indexes are set and the list has
        /// images, plus padding and the text width. 8 is added after the widest row.
        /// </summary>
        internal float GetNodeContentMaxLength()
        {
            float maxLength = 0;
            int minWidthForScrollArrow = 8;

            for (int i = 0; i < this.visibleNodes.Count; i++)
            {
                if (this.visibleNodes[i].ExpandedImageIndex >= 0 && this.visibleNodes[i].CollapsedImageIndex >= 0 && this.imageList.Images.Count > 0)
                {
                    maxLength = System.Math.Max(maxLength, (visibleNodes[i].Level - 1) * this.nodeIndent + View.DEFAULT_NODEINDICATOR_SIZE + this.imageList.ImageSize.Width + View.DEFAULT_NODEINDICATOR_TEXTPADDING + Fundamental.MeasureTextWidth(this.visibleNodes[i].Text, this.graphics, this.Font));
                }
                else
                {
                    maxLength = System.Math.Max(maxLength, (visibleNodes[i].Level - 1) * this.nodeIndent + View.DEFAULT_NODEINDICATOR_SIZE + View.DEFAULT_NODEINDICATOR_TEXTPADDING + Fundamental.MeasureTextWidth(this.visibleNodes[i].Text, this.graphics, this.Font));
                }
            }
            return maxLength + minWidthForScrollArrow;
        }

        /// <summary>
        /// Returns the widest value text at the given span and field among the visible rows,
        /// skipping null values. The result is 0 when no value is measured.
        /// </summary>
        internal float GetNodeFieldContentMaxLength(int spanIndex, int fieldIndex)
        {
            float maxLength = 0;
            for (int i = 0; i < this.visibleNodes.Count; i++)
            {
                if (this.visibleNodes[i].Spans[spanIndex][fieldIndex].Value != null)
                {
                    maxLength = System.Math.Max(maxLength, Fundamental.MeasureTextWidth(this.visibleNodes[i].Spans[spanIndex][fieldIndex].Value.ToString(), this.graphics, this.Font));
                }
            }
            return maxLength;
        }

        /// <summary>
        /// Hides the editor and then moves focus back to the view.
        /// </summary>
        internal void HideNodeFieldControl()
        {
            this.HideNodeFieldControlSkipFocus();
            this.Focus();
        }

        /// <summary>
        /// The view is cleared, then a clone of each source node is added in list order inside a
        /// begin/end load. Root clones go to Nodes. Children go through AddNode, which finds the
        /// parent in nodesAll by ID, so the parent's clone has to be there already. The selection
        /// is then moved to the matching clone, without BeforeSelectedNodeChange, and scrolled into
        /// view.
        /// </summary>
        internal void LoadNodes(ReadOnlyNodeCollection allNodes, Node nodeSelected)
        {
            this.Clear();
            DoBeginLoad();
            for (int i = 0; i < allNodes.Count; i++)
            {
                Node newNode = this.Clone(allNodes[i]);
                if (allNodes[i].Parent == null)
                {
                    this.nodes.Add(newNode);
                }
                else
                {
                    this.AddNode(newNode, allNodes[i].Parent.ID);
                }
            }
            DoEndLoad();

            if (nodeSelected != null)
            {
                Node n =  GetSimilarNode(nodeSelected);
                if (n != null)
                {
                    n.selected = true;
                    this.DoNodeSelectedChanged(n);
                    this.EnsureVisible(n);
                }
            }
        }

        /// <summary>
        /// Each step needs the one before it. The top node is found from the index, the visible
        /// rows are built from it, the selected row's offset is taken within those rows, and bounds
        /// are set for rows and footer. Finally the control repaints and the offset is kept as the
        /// previous one. Call this after changing the top index, the row count, the expansion or
        /// the filter.
        /// </summary>
        internal void RefreshDisplay()
        {
            this.topMostVisibleNode = this.GetTopMostVisibleNode(this.topMostVisibleNodeIndex, 0);
            this.visibleNodes = this.GetVisibleNodes(this.visibleNodeCount);
            this.selectedNodeOffset = this.GetVisibleNodeIndex(this.selectedNode);
            this.SetVisibleNodesBounds();
            this.SetFooterNodesBounds();
            this.Invalidate();
            this.selectedNodeOffsetPrevious = this.selectedNodeOffset;
        }
    }
}
