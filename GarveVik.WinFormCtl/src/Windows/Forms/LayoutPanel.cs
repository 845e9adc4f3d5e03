/*
 * Arranges hosted Grid controls in a grid of column and row fields, placing each control in the
 * cell recorded for it and then sizing it by its Dock or Anchor setting. Each entry in
 * occupiedCells holds a control with its column, row and spans. DoDockAndAnchorLayout turns every
 * entry into pixel bounds from the field collections' FieldLeft/FieldWidth and
 * FieldTop/FieldHeight, minus padding. Panel resizes, field size changes and mouse drags on field
 * boundaries first resize the trailing fields to fit the panel and then run that layout again. The
 * three mouse handlers share drag state: MouseDown marks the boundary hit, MouseMove moves a
 * splitter line, and MouseUp applies the new size and clears the state. Notifications from the
 * field collections are re-raised as panel events only while MessageBlocked is false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    /// <summary>
    /// 布局面板控件
    /// </summary>
    /// <remarks>
    /// 实现控件的整体或者局部布局。
    /// 按照用户设置的列字段、行字段的个数和宽度、高度进行布局。
    /// 根据控件的Dock属性，决定控件在布局面板中的布局方式
    /// </remarks>
    public class LayoutPanel : InnerControlBase
    {
        #region 自定义事件
        /// <summary>
        /// These events relay the column and row collections' notifications with the panel as
        /// sender, and only while MessageBlocked is false. The grid added and removed pairs split
        /// on MessageBlocked, so each PerformGridAdded or PerformGridRemoved call raises at most
        /// one event of its pair.
        /// </summary>
        internal event EventHandler<LayoutPanelEventArgs> BeforeAddColumnField;
        internal event EventHandler<LayoutPanelEventArgs> BeforeAddRowField;
        internal event EventHandler<LayoutPanelEventArgs> BeforeRemoveColumnField;
        internal event EventHandler<LayoutPanelEventArgs> BeforeRemoveRowField;
        internal event EventHandler<LayoutPanelEventArgs> ColumnFieldAdded;
        internal event EventHandler<LayoutPanelEventArgs> ColumnFieldRemoved;
        internal event EventHandler<LayoutPanelEventArgs> ColumnFieldWidthChanged;
        internal event EventHandler<LayoutPanelEventArgs> GridAdded;
        internal event EventHandler<LayoutPanelEventArgs> GridAddedInMessageBlockedState;
        internal event EventHandler<LayoutPanelEventArgs> GridRemoved;
        internal event EventHandler<LayoutPanelEventArgs> GridRemovedInMessageBlockedState;
        internal event EventHandler<LayoutPanelEventArgs> RowFieldAdded;
        internal event EventHandler<LayoutPanelEventArgs> RowFieldRemoved;
        internal event EventHandler<LayoutPanelEventArgs> RowFieldHeightChanged;
        #endregion

        #region 私有成员
        /// <summary>
        /// Grid collection exposed through the Controls property; its LayoutGridCleared event
        /// empties occupiedCells, so clearing the grids also removes them from layout.
        /// </summary>
        private LayoutPanelGridCollection grids;
        /// <summary>
        /// Cell records that drive layout. DoDockAndAnchorLayout positions only the controls listed
        /// here, and GetColumn, GetRow, the span getters and PerformGridRemoved each use the first
        /// record whose control matches.
        /// </summary>
        internal OccupiedCellCollection occupiedCells;
        /// <summary>
        /// Set through ColumnWidthAdjustable and RowHeightAdjustable. When a flag is false, the
        /// mouse handlers neither show a split cursor for that direction nor start or apply a drag
        /// along it.
        /// </summary>
        bool columnWidthAdjustable;
        bool rowHeightAdjustable;
        /// <summary>
        /// Drag state. MouseDown sets a flag and the matching index when the press lands on a field
        /// boundary; MouseMove moves the matching splitter while a button is held; MouseUp applies
        /// the size and clears both flags whatever button was released.
        /// </summary>
        bool mouseDownInDraggingColumnFieldArea;
        bool mouseDownInDraggingRowFieldArea;
        /// <summary>
        /// Index of the field whose right or bottom edge is being dragged. It is meaningful only
        /// while the matching flag above is true and is not reset afterwards.
        /// </summary>
        int draggingColumnFieldIndex;
        int draggingRowFieldIndex;
        internal LayoutPanelColumnFieldCollection columnFields;
        internal LayoutPanelRowFieldCollection rowFields;
        /// <summary>
        /// Panel bounds last recorded by the Resize handler, starting as DefaultSize at the origin;
        /// DoAnchor measures the change in width and height against it.
        /// </summary>
        private Rectangle oldBounds;

        /// <summary>
        /// Spacing between hosted controls. Each interior cell edge is inset by half of Horizontal
        /// or Vertical, and the same half sets the reach of the mouse hit zone on either side of a
        /// field boundary. With the default All = 2, Horizontal is 4, so both the inset and the
        /// reach are 2 pixels.
        /// </summary>
        internal Padding padding;
        internal Padding margin;
        /// <summary>
        /// Child splitters used only as visible drag lines. vSplitter follows column boundary drags
        /// and hSplitter follows row boundary drags; MouseDown turns ShowDraggingLine on and
        /// MouseUp turns it off.
        /// </summary>
        Splitter hSplitter;
        Splitter vSplitter;
        private System.ComponentModel.Container components;
        #endregion
        /// <summary>
        /// 初始化 <see cref="LayoutPanel"/> 类的新实例。
        /// </summary>
        public LayoutPanel()
        {
            // Creates the component container that Dispose releases.
            InitializeComponent();

            // 用户重绘
            this.SetStyle(ControlStyles.UserPaint, true);
            // 重绘工作在WndPaint中进行
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // 控件双缓冲
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // UserPaint and AllPaintingInWmPaint together let DoubleBuffer take effect, which
            // reduces flicker when children are moved. SupportsTransparentBackColor allows a
            // BackColor whose alpha is below 255.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // 集合初始化
            columnFields = new LayoutPanelColumnFieldCollection(this);
            // Collection handlers are wired before any field exists, so later additions, removals
            // and size changes reach them. ColumnWidthChanged leads to an equal split in
            // SetControlAutoSize, while ColumnFieldWidthChanged resizes the trailing column to
            // fit, runs the layout and relays the event.
            columnFields.BeforeAddColumnField += ColumnFields_BeforeAddColumnField;
            columnFields.BeforeRemoveColumnField += ColumnFields_BeforeRemoveColumnField;
            columnFields.ColumnFieldAdded += ColumnFields_ColumnFieldAdded;
            columnFields.ColumnFieldRemoved += ColumnFields_ColumnFieldRemoved;
            columnFields.ColumnFieldWidthChanged += ColumnFields_ColumnFieldWidthChanged;
            columnFields.ColumnWidthChanged += ColumnFields_WidthChanged;
            // Row handlers mirror the column ones, using SetInfectedBottomRowFieldHeight and
            // RowHeightChanged.
            rowFields = new LayoutPanelRowFieldCollection(this);
            rowFields.BeforeAddRowField += RowFields_BeforeAddRowField;
            rowFields.BeforeRemoveRowField += RowFields_BeforeRemoveRowField;
            rowFields.RowFieldAdded += RowFields_RowFieldAdded;
            rowFields.RowFieldRemoved += RowFields_RowFieldRemoved;
            rowFields.RowFieldHeightChanged += RowFields_RowFieldHeightChanged;
            rowFields.RowHeightChanged += RowFields_RowHeightChanged;
            grids = new LayoutPanelGridCollection(this);
            grids.LayoutGridCleared += Grids_LayoutGridCleared;
            // Starts empty; entries are added by CreateOccupiedCell and removed all at once when
            // the grid collection is cleared.
            occupiedCells = new OccupiedCellCollection();

            // 控件大小
            oldBounds = new Rectangle();
            // Until the first Resize, DoAnchor measures size changes against the default size.
            oldBounds.Width = this.DefaultSize.Width;
            oldBounds.Height = this.DefaultSize.Height;
            // These values match the DefaultValue attributes on Margin ("3, 3, 3, 3") and Padding
            // ("2, 2, 2, 2").
            margin.All = 3;
            padding.All = 2;

            // 相关事件
            this.MouseDown += LayoutPanel_MouseDown;
            this.MouseMove += LayoutPanel_MouseMove;
            this.MouseUp += LayoutPanel_MouseUp;

            // A resize records the new bounds, resizes the last visible column and row to fit the
            // panel, then lays out all cells.
            this.Resize += LayoutPanel_Resize;

            // Both splitters are created as hidden children of this panel; later code only changes
            // their position, size and ShowDraggingLine.
            hSplitter = new Splitter();
            hSplitter.Parent = this;
            hSplitter.ShowDraggingLine = false;
            hSplitter.Visible = false;
            vSplitter = new Splitter();
            vSplitter.Parent = this;
            vSplitter.ShowDraggingLine = false;
            vSplitter.Visible = false;
        }

        #region 对象生命周期
        /// <summary>
        /// <see cref="LayoutPanel"/> 的析构函数。释放已被 <see cref="LayoutPanel"/> 使用的所有资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not on the finalizer path
            // where disposing is false.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region 类部件

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

        }
        #endregion
        #region 公共属性

        /// <summary> 
        /// 布局面板是否允许调整列宽
        /// </summary>
        [DefaultValue(false)]
        public bool ColumnWidthAdjustable
        {
            get
            {
                return columnWidthAdjustable;
            }
            set
            {
                columnWidthAdjustable = value;
            }
        }

        /// <summary>
        /// 获取设置布局面板的列字段集合。
        /// </summary>
        public LayoutPanelColumnFieldCollection ColumnFields
        {
            get
            {
                return columnFields;
            }
        }

        /// <summary>
        /// 获取设置布局面板中承载的控件集合。
        /// </summary>
        public LayoutPanelGridCollection Controls
        {
            get
            {
                // Returns the grid collection, not the WinForms child list. Because a property can
                // only hide the base Controls, code that holds a plain Control reference still
                // gets the base list.
                return grids;
            }
        }

        /// <summary>
        /// 获取一个值，该值指示控件是否拥有输入焦点
        /// </summary>
        public override bool Focused
        {
            get
            {
                // The panel counts as focused when any hosted grid reports focus, whatever the
                // panel's own focus state.
                foreach (Grid ctrl in grids)
                {
                    if (ctrl.Focused)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 布局面板控件的边距
        /// </summary>
        [DefaultValue("3, 3, 3, 3")]
        public Padding Margin
        {
            get
            {
                return margin;
            }
            set
            {
                if (margin != value)
                {
                    margin = value;
                }
            }
        }

        /// <summary>
        /// 布局面板控件内承载的控件的边距
        /// </summary>
        [DefaultValue("2, 2, 2, 2")]
        public Padding Padding
        {
            get
            {
                return padding;
            }
            set
            {
                if (padding != value)
                {
                    padding = value;
                }
            }
        }

        /// <summary> 
        /// 布局面板是否允许调整行高
        /// </summary>
        [DefaultValue(false)]
        public bool RowHeightAdjustable
        {
            get
            {
                return rowHeightAdjustable;
            }
            set
            {
                rowHeightAdjustable = value;
            }
        }

        /// <summary>
        /// 获取设置布局面板的行字段集合。
        /// </summary>
        public LayoutPanelRowFieldCollection RowFields
        {
            get
            {
                return rowFields;
            }
        }
        #endregion
        #region 内部成员

        internal void ChildControl_DockChanged(object sender, EventArgs e)
        {
            // OnResize raises Resize, so a child's Dock change runs LayoutPanel_Resize: it records
            // the bounds, resizes the trailing fields and lays out again.
            this.OnResize(new EventArgs());
        }

        internal void ChildControl_FocusChanged(object sender, EventArgs e)
        {
            // Runs on every GotFocus and LostFocus of a hooked child. It raises OnGotFocus if any
            // grid is focused at that moment and otherwise OnLostFocus, so several child events in
            // a row can raise the same panel event more than once.
            foreach (Grid ctrl in grids)
            {
                if (ctrl.Focused)
                {
                    this.OnGotFocus(new EventArgs());
                    return;
                }
            }
            this.OnLostFocus(new EventArgs());
        }

        private void ColumnFields_BeforeAddColumnField(object sender, LayoutPanelColumnFieldEventArgs e)
        {
            // The collection's arguments are repackaged as LayoutPanelEventArgs carrying the field
            // and its index, with the panel as sender.
            if ((BeforeAddColumnField != null) && !MessageBlocked)
            {
                BeforeAddColumnField(this, new LayoutPanelEventArgs(e.Field, e.FieldIndex));
            }
        }

        private void ColumnFields_BeforeRemoveColumnField(object sender, LayoutPanelColumnFieldEventArgs e)
        {
            if ((BeforeRemoveColumnField != null) && !MessageBlocked)
            {
                BeforeRemoveColumnField(this, new LayoutPanelEventArgs(e.Field, e.FieldIndex));
            }
        }

        private void ColumnFields_ColumnFieldAdded(object sender, LayoutPanelColumnFieldEventArgs e)
        {
            if ((ColumnFieldAdded != null) && !MessageBlocked)
            {
                ColumnFieldAdded(this, new LayoutPanelEventArgs(e.Field, e.FieldIndex));
            }
        }

        private void ColumnFields_ColumnFieldRemoved(object sender, LayoutPanelColumnFieldEventArgs e)
        {
            if ((ColumnFieldRemoved != null) && !MessageBlocked)
            {
                ColumnFieldRemoved(this, new LayoutPanelEventArgs(e.Field, e.FieldIndex));
            }
        }

        private void ColumnFields_ColumnFieldWidthChanged(object sender, LayoutPanelColumnFieldEventArgs e)
        {
            // Order matters: the trailing columns are resized first so that the layout uses final
            // widths, and listeners are told last so they see the controls already arranged.
            SetInfectedRightColumnFieldWidth();
            DoDockAndAnchorLayout();
            if ((ColumnFieldWidthChanged != null) && !MessageBlocked)
            {
                ColumnFieldWidthChanged(this, new LayoutPanelEventArgs(e.Field, e.FieldIndex));
            }
        }

        void ColumnFields_WidthChanged(object sender, EventArgs e)
        {
            // The collection-wide ColumnWidthChanged, unlike the per-field event, redistributes
            // all columns equally and relays out.
            SetControlAutoSize();
        }

        internal void CreateOccupiedCell(Control control, int x, int y)
        {
            // A new record always covers a single cell, where x is the column index and y is the
            // row index.
            OccupiedCell occupiedCell = new OccupiedCell();
            occupiedCell.Column = x;
            occupiedCell.Row = y;
            occupiedCell.ColumnSpan = 1;
            occupiedCell.RowSpan = 1;
            occupiedCell.control = control;
            occupiedCells.Add(occupiedCell);
        }

        internal void HookEventHandler(Control control)
        {
            // Dock changes relay out the panel, and both focus events feed
            // ChildControl_FocusChanged so that Focused and the panel's focus events follow the
            // children.
            control.DockChanged += new EventHandler(ChildControl_DockChanged);
            control.GotFocus += new EventHandler(ChildControl_FocusChanged);
            control.LostFocus += new EventHandler(ChildControl_FocusChanged);
        }

        internal void UnhookEventHandler(Control control)
        {
            control.DockChanged -= new EventHandler(ChildControl_DockChanged);
        }

        /// <summary>
        /// 获取指定子控件在布局面板中的所在列索引
        /// </summary>
        /// <param name="control">布局面板的子控件</param>
        /// <returns></returns>
        public int GetColumn(Control control)
        {
            // Linear search for the first matching record. A control with no record also yields 0,
            // which cannot be told apart from column 0.
            foreach (OccupiedCell cell in occupiedCells)
            {
                if (cell.control == control)
                    return cell.Column;
            }
            return 0;
        }

        /// <summary>
        /// 获取指定子控件在布局面板中的横跨列数
        /// </summary>
        /// <param name="control">布局面板的子控件</param>
        /// <returns></returns>
        public int GetColumnSpan(Control control)
        {
            // Records made by CreateOccupiedCell carry a span of 1, so a result of 0 means the
            // control has no record.
            foreach (OccupiedCell cell in occupiedCells)
            {
                if (cell.control == control)
                    return cell.ColumnSpan;
            }
            return 0;
        }

        /// <summary>
        /// 获取指定子控件在布局面板中的所在行索引
        /// </summary>
        /// <param name="control">布局面板的子控件</param>
        /// <returns></returns>
        public int GetRow(Control control)
        {
            // Returns 0 when the control has no record, the same value as row 0.
            foreach (OccupiedCell cell in occupiedCells)
            {
                if (cell.control == control)
                    return cell.Row;
            }
            return 0;
        }

        /// <summary>
        /// 获取指定子控件在布局面板中的横跨行数
        /// </summary>
        /// <param name="control">布局面板的子控件</param>
        /// <returns></returns>
        public int GetRowSpan(Control control)
        {
            // Returns 0 when the control has no record; recorded controls report at least 1 when
            // created by CreateOccupiedCell.
            foreach (OccupiedCell cell in occupiedCells)
            {
                if (cell.control == control)
                    return cell.RowSpan;
            }
            return 0;
        }

        public void PerformGridAdded(Grid grid, int layoutColumnFieldIndex, int layoutRowFieldIndex)
        {
            // Exactly one branch can match, depending on MessageBlocked, so listeners of the two
            // events never both receive the same addition.
            if ((GridAdded != null) && !MessageBlocked)
            {
                GridAdded(this, new LayoutPanelEventArgs(grid, layoutColumnFieldIndex, layoutRowFieldIndex));
            }

            if ((GridAddedInMessageBlockedState != null) && MessageBlocked)
            {
                GridAddedInMessageBlockedState(this, new LayoutPanelEventArgs(grid, layoutColumnFieldIndex, layoutRowFieldIndex));
            }
        }

        public void PerformGridRemoved(Grid grid)
        {
            // If the grid has no record, the event reports column 0 and row 0. Otherwise it
            // reports the first matching record, so the record must still exist when this is
            // called.
            int layoutColumnFieldIndex = 0;
            int layoutFieldIndex = 0;
            foreach (OccupiedCell occupiedCell in occupiedCells)
            {
                if (occupiedCell.control == grid)
                {
                    layoutColumnFieldIndex = occupiedCell.Column;
                    layoutFieldIndex = occupiedCell.Row;
                    break;
                }
            }

            if ((GridRemoved != null) && !MessageBlocked)
            {
                GridRemoved(this, new LayoutPanelEventArgs(grid, layoutColumnFieldIndex, layoutFieldIndex));
            }

            if ((GridRemovedInMessageBlockedState != null) && MessageBlocked)
            {
                GridRemovedInMessageBlockedState(this, new LayoutPanelEventArgs(grid, layoutColumnFieldIndex, layoutFieldIndex));
            }
        }


        /// <summary>
        /// 调度布局面板和布局面板内的所有控件以应用其他布局更改。
        /// </summary>
        public void PerformLayout()
        {
            // Passes nulls because the layout below ignores the arguments and repositions every
            // recorded cell.
            this.PerformLayout(null, null);
        }

        /// <summary>
        /// 调度布局面板和布局面板内的所有控件，使用指定的属性名作为应用其他布局更改的方式。
        /// </summary>
        /// <param name="affectedControl">受布局事件影响的控件</param> 
        /// <param name="affectedProperty">发生更改的属性</param>
        public void PerformLayout(Control affectedControl, string affectedProperty)
        {
            // Calls the override directly, so layout is done by DoDockAndAnchorLayout rather than
            // by the WinForms layout engine.
            this.OnLayout(new LayoutEventArgs(affectedControl, affectedProperty));
        }

        /// <summary>
        /// [见基类说明]
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Replaces the base layout: the event arguments are ignored and every cell record is
            // positioned again.
            DoDockAndAnchorLayout();
        }

        /// <summary>
        /// [见基类说明]
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Restores the arrow so a split cursor shown while hovering over a boundary does not
            // stay once the pointer leaves the panel.
            Cursor = Cursors.Default;
        }

        void LayoutPanel_Resize(object sender, EventArgs e)
        {
            // Bounds are recorded before the trailing fields are resized and the layout runs.
            oldBounds.X = this.Bounds.X;
            oldBounds.Y = this.Bounds.Y;
            oldBounds.Width = this.Bounds.Width;
            oldBounds.Height = this.Bounds.Height;
            SetInfectedRightColumnFieldWidth();
            SetInfectedBottomRowFieldHeight();
            DoDockAndAnchorLayout();
        }

        private void DoAnchor(Control ctrl)
        {
            // Left|Top is the default anchor, so the control keeps its position and size; any
            // other combination is handled below.
            if (ctrl.Anchor == (AnchorStyles.Left | AnchorStyles.Top))
            {
                return;
            }

            // Change in panel size since oldBounds. For example, growing from 300 to 340 gives
            // diffWidth 40 and a half-step (width) of 20.
            int diffWidth = this.Bounds.Width - oldBounds.Width;
            int diffHeight = this.Bounds.Height - oldBounds.Height;
            double deltaX = 0.0;
            double deltaY = 0.0;
            double width = diffWidth / 2.0;
            double height = diffHeight / 2.0;

            Rectangle bounds = ctrl.Bounds;

            // Without a Left anchor the control moves by half the change; without a Right anchor
            // nothing more is added. With Top alone and 40 more pixels of width, it shifts 20 to
            // the right.
            if ((ctrl.Anchor & AnchorStyles.Left) == 0)
            {
                deltaX += width;
            }

            if ((ctrl.Anchor & AnchorStyles.Top) == 0)
            {
                deltaY += height;
            }

            // Right with Left stretches the control by the whole change; Right without Left adds a
            // second half-step, so it moves the full 40 in the example and stays the same distance
            // from the right edge.
            if ((ctrl.Anchor & AnchorStyles.Right) == AnchorStyles.Right)
            {
                if ((ctrl.Anchor & AnchorStyles.Left) == AnchorStyles.Left)
                {
                    bounds.Width += diffWidth;
                }
                else
                {
                    deltaX += width;
                }
            }

            if ((ctrl.Anchor & AnchorStyles.Bottom) == AnchorStyles.Bottom)
            {
                if ((ctrl.Anchor & AnchorStyles.Top) == AnchorStyles.Top)
                {
                    bounds.Height += diffHeight;
                }
                else
                {
                    deltaY += height;
                }
            }

            // Math.Round rounds midpoints to even by default: a half-step of 2.5 becomes 2 and 3.5
            // becomes 4.
            bounds.X += (int)System.Math.Round(deltaX);
            bounds.Y += (int)System.Math.Round(deltaY);
            ctrl.Bounds = bounds;
        }

        /// <summary>
        /// Lets the grid collection raise the panel's ControlAdded event through the protected
        /// OnControlAdded.
        /// </summary>
        internal void DoOnControlAdded(Grid grid)
        {
            OnControlAdded(new System.Windows.Forms.ControlEventArgs(grid));
        }

        internal void DoOnControlRemoved(Grid grid)
        {
            OnControlRemoved(new System.Windows.Forms.ControlEventArgs(grid));
        }

        internal void DoDockAndAnchorLayout()
        {
            // bounds starts as the display rectangle, and each cell overwrites X, Y, Width and
            // Height. A cell that matches none of the size cases below keeps the width or height
            // left by the previously processed cell.
            Rectangle bounds = this.DisplayRectangle;
            for (int i = occupiedCells.Count - 1; i >= 0; i--)
            {
                // Cells after the first column start half a Horizontal padding to the right of the
                // field edge; column 0 sits flush with the panel edge.
                if (occupiedCells[i].Column > 0)
                    bounds.X = (int)columnFields.FieldLeft(occupiedCells[i].Column) + padding.Horizontal / 2;
                else
                    bounds.X = (int)columnFields.FieldLeft(occupiedCells[i].Column);

                // Inset depends on position. A first column loses half the padding on its right, a
                // last column loses half on its left, a middle column loses it on both sides, and
                // a single column loses nothing. With Horizontal 4 and FieldWidth 100, these give
                // 98, 98, 96 and 100.
                if (occupiedCells[i].Column == 0 && occupiedCells[i].Column != columnFields.Count - 1)
                    bounds.Width = (int)columnFields.FieldWidth(occupiedCells[i].Column, occupiedCells[i].ColumnSpan) - padding.Horizontal / 2;
                if (occupiedCells[i].Column != 0 && occupiedCells[i].Column == columnFields.Count - 1)
                    bounds.Width = (int)columnFields.FieldWidth(occupiedCells[i].Column, occupiedCells[i].ColumnSpan) - padding.Horizontal / 2;
                if (occupiedCells[i].Column > 0 && occupiedCells[i].Column < columnFields.Count - 1)
                    bounds.Width = (int)columnFields.FieldWidth(occupiedCells[i].Column, occupiedCells[i].ColumnSpan) - padding.Horizontal;
                if (occupiedCells[i].Column == 0 && occupiedCells[i].Column == columnFields.Count - 1)
                    bounds.Width = (int)columnFields.FieldWidth(occupiedCells[i].Column, occupiedCells[i].ColumnSpan);

                // Rows follow the same rule as columns, using Vertical padding and FieldTop.
                if (occupiedCells[i].Row > 0)
                    bounds.Y = (int)rowFields.FieldTop(occupiedCells[i].Row) + padding.Vertical / 2;
                else
                    bounds.Y = (int)rowFields.FieldTop(occupiedCells[i].Row);

                if (occupiedCells[i].Row == 0 && occupiedCells[i].Row != rowFields.Count - 1)
                    bounds.Height = (int)rowFields.FieldHeight(occupiedCells[i].Row, occupiedCells[i].RowSpan) - padding.Vertical / 2;
                // The last row and a single row lose 2 more pixels at the bottom. With Vertical 4
                // and FieldHeight 80, a last row gets 76 and a single row gets 78.
                if (occupiedCells[i].Row != 0 && occupiedCells[i].Row == rowFields.Count - 1)
                    bounds.Height = (int)rowFields.FieldHeight(occupiedCells[i].Row, occupiedCells[i].RowSpan) - padding.Vertical / 2 - 2;
                if (occupiedCells[i].Row > 0 && occupiedCells[i].Row < rowFields.Count - 1)
                    bounds.Height = (int)rowFields.FieldHeight(occupiedCells[i].Row, occupiedCells[i].RowSpan) - padding.Vertical;
                if (occupiedCells[i].Row == 0 && occupiedCells[i].Row == rowFields.Count - 1)
                    bounds.Height = (int)rowFields.FieldHeight(occupiedCells[i].Row, occupiedCells[i].RowSpan) - 2;

                // Dock decides which of the cell's bounds apply. Left, Right, Top and Bottom keep
                // the control's own width or height along the docked axis, Fill takes the whole
                // cell, and None leaves the cell bounds unused.
                switch (occupiedCells[i].control.Dock)
                {
                    case DockStyle.Left:
                        occupiedCells[i].control.SetBounds(bounds.Left,
                            bounds.Y,
                            occupiedCells[i].control.Width,
                            bounds.Height);
                        break;
                    case DockStyle.Right:
                        // Right-docked controls keep their width and align their right edge with
                        // the cell's right edge.
                        occupiedCells[i].control.SetBounds(bounds.Right - occupiedCells[i].control.Width,
                            bounds.Top,
                            occupiedCells[i].control.Width,
                            bounds.Height);
                        break;
                    case DockStyle.Bottom:
                        // Bottom-docked controls keep their height and align their bottom edge
                        // with the cell's bottom edge.
                        occupiedCells[i].control.SetBounds(bounds.Left,
                            bounds.Bottom - occupiedCells[i].control.Height,
                            bounds.Width,
                            occupiedCells[i].control.Height);
                        break;
                    case DockStyle.Top:
                        occupiedCells[i].control.SetBounds(bounds.Left,
                            bounds.Y,
                            bounds.Width,
                            occupiedCells[i].control.Height);
                        break;
                    case DockStyle.Fill:
                        occupiedCells[i].control.SetBounds(bounds.Left,
                            bounds.Top,
                            bounds.Width,
                            bounds.Height,
                            BoundsSpecified.All);
                        break;
                    case DockStyle.None:
                        // With no Dock, the control keeps its current bounds and DoAnchor shifts
                        // or stretches them by the change in panel size.
                        DoAnchor(occupiedCells[i].control);
                        break;
                }
            }
        }

        static void GetProcessedMousePosition(MouseEventArgs e, ref int mouseX, ref int mouseY)
        {
            // Returns the event's client coordinates unchanged; every mouse handler reads
            // positions through this one method.
            mouseX = e.X;
            mouseY = e.Y;
        }

        void LayoutPanel_MouseDown(object sender, MouseEventArgs e)
        {
            int mouseX = 0;
            int mouseY = 0;
            GetProcessedMousePosition(e, ref mouseX, ref mouseY);

            if (columnWidthAdjustable)
            {
                // Columns are scanned from the last one, so where hit zones overlap the right-most
                // boundary wins. Hidden and zero-width columns are skipped, so a collapsed column
                // cannot be grabbed here.
                for (int i = columnFields.Count - 1; i >= 0; i--)
                {
                    // The hit zone covers half a Horizontal padding on either side of the column's
                    // right edge. For an edge at 100 with Horizontal 4, the zone runs from 98 to
                    // 102 inclusive.
                    if ((mouseX >= (columnFields.FieldLeft(i) + columnFields[i].Width - padding.Horizontal / 2)) &&
                        (mouseX <= (columnFields.FieldLeft(i) + columnFields[i].Width + padding.Horizontal / 2)) &&
                        (!columnFields[i].Hide && columnFields[i].Width > 0))
                    {
                        draggingColumnFieldIndex = i;
                        mouseDownInDraggingColumnFieldArea = true;
                        break;
                    }
                }

                if (mouseDownInDraggingColumnFieldArea)
                {
                    // The drag line is centred on the pointer and is as wide as the full padding,
                    // spanning the panel's height.
                    vSplitter.Left = mouseX - padding.Horizontal / 2;
                    vSplitter.Height = this.Height;
                    vSplitter.Width = padding.Horizontal;
                    vSplitter.ShowDraggingLine = true;
                }
            }

            if (rowHeightAdjustable)
            {
                for (int i = rowFields.Count - 1; i >= 0; i--)
                {
                    // Row boundaries use the same hit zone with Vertical padding; only hidden rows
                    // are skipped, so a zero-height row can still be grabbed.
                    if ((mouseY >= (rowFields.FieldTop(i) + rowFields[i].Height - padding.Vertical / 2)) &&
                        (mouseY <= (rowFields.FieldTop(i) + rowFields[i].Height + padding.Vertical / 2)) &&
                        (!rowFields[i].Hide))
                    {
                        draggingRowFieldIndex = i;
                        mouseDownInDraggingRowFieldArea = true;
                        break;
                    }
                }

                if (mouseDownInDraggingRowFieldArea)
                {
                    hSplitter.Top = mouseY - padding.Vertical / 2;
                    hSplitter.Height = padding.Vertical;
                    hSplitter.Width = this.Width;
                    hSplitter.ShowDraggingLine = true;
                }
            }

            // When both directions are adjustable, MouseDown changes the cursor only if both
            // boundaries were hit; otherwise the cursor set by the last MouseMove stays.
            if (columnWidthAdjustable && !rowHeightAdjustable && mouseDownInDraggingColumnFieldArea)
            {
                Cursor = Cursors.VSplit;
            }

            if (!columnWidthAdjustable && rowHeightAdjustable && mouseDownInDraggingRowFieldArea)
            {
                Cursor = Cursors.HSplit;
            }

            if (columnWidthAdjustable && rowHeightAdjustable && mouseDownInDraggingColumnFieldArea && mouseDownInDraggingRowFieldArea)
            {
                Cursor = Cursors.Cross;
            }
        }

        void LayoutPanel_MouseMove(object sender, MouseEventArgs e)
        {
            bool overColumnField = false;
            bool overRowField = false;
            int mouseX = 0;
            int mouseY = 0;
            GetProcessedMousePosition(e, ref mouseX, ref mouseY);

            // With no button pressed, the cursor is reset and then set from hover tests; with a
            // button held, only the active drag lines move.
            if (e.Button == MouseButtons.None)
            {
                Cursor = Cursors.Default;

                if (columnWidthAdjustable)
                {

                    // The hover test uses the same zone as MouseDown but does not skip hidden or
                    // zero-width fields, so a split cursor can appear where a press will not start
                    // a drag.
                    for (int i = 0; i < columnFields.Count; i++)
                    {
                        if ((mouseX >= (columnFields.FieldLeft(i) + columnFields[i].Width - padding.Horizontal / 2)) &&
                            (mouseX <= (columnFields.FieldLeft(i) + columnFields[i].Width + padding.Horizontal / 2)))
                        {
                            overColumnField = true;
                            break;
                        }
                    }
                }

                if (rowHeightAdjustable)
                {


                    for (int i = 0; i < rowFields.Count; i++)
                    {
                        if ((mouseY >= (rowFields.FieldTop(i) + rowFields[i].Height - padding.Vertical / 2)) &&
                            (mouseY <= (rowFields.FieldTop(i) + rowFields[i].Height + padding.Vertical / 2)))
                        {
                            overRowField = true;
                            break;
                        }
                    }
                }

                // The three conditions exclude each other, so at most one split cursor replaces
                // the default.
                if (columnWidthAdjustable && rowHeightAdjustable && overColumnField && overRowField)
                {
                    Cursor = Cursors.Cross;
                }

                if (columnWidthAdjustable && overColumnField && !(rowHeightAdjustable && overRowField))
                {
                    Cursor = Cursors.VSplit;
                }

                if (!(columnWidthAdjustable && overColumnField) && rowHeightAdjustable && overRowField)
                {
                    Cursor = Cursors.HSplit;
                }
            }
            else
            {
                // Only the flagged splitter follows the pointer, and only along its drag axis.
                if (columnWidthAdjustable && mouseDownInDraggingColumnFieldArea)
                {
                    vSplitter.Left = mouseX - padding.Horizontal / 2;
                }

                if (rowHeightAdjustable && mouseDownInDraggingRowFieldArea)
                {
                    hSplitter.Top = mouseY - padding.Vertical / 2;
                }
            }
        }

        void LayoutPanel_MouseUp(object sender, MouseEventArgs e)
        {
            int mouseX = 0;
            int mouseY = 0;
            GetProcessedMousePosition(e, ref mouseX, ref mouseY);

            // Only a left-button release applies the size, but the drag state below is cleared for
            // any button.
            if (e.Button == MouseButtons.Left)
            {
                if (columnWidthAdjustable && mouseDownInDraggingColumnFieldArea)
                {
                    for (int i = 0; i < columnFields.Count; i++)
                    {
                        if (i == draggingColumnFieldIndex)
                        {
                            if (mouseX < columnFields.FieldLeft(i))
                            {
                                columnFields[i].Width = 0;
                            }
                            else
                            {
                                // The new width is the distance from the field's left edge to the
                                // pointer. With FieldLeft 100 and the pointer at 180, the width is
                                // 80; releasing left of the edge collapses the column to 0.
                                columnFields[i].Width = mouseX - (int)columnFields.FieldLeft(i);
                            }
                            // After the dragged column changes, the trailing column is resized
                            // again so the columns still end at the panel's right edge.
                            SetInfectedRightColumnFieldWidth();
                            break;
                        }
                    }
                    DoDockAndAnchorLayout();
                }

                if (rowHeightAdjustable && mouseDownInDraggingRowFieldArea)
                {
                    for (int i = 0; i < rowFields.Count; i++)
                    {
                        if (i == draggingRowFieldIndex)
                        {
                            if (mouseY < rowFields.FieldTop(i))
                            {
                                rowFields[i].Height = 0;
                            }
                            else
                            {
                                // Row height also subtracts half the Vertical padding. With
                                // FieldTop 50, the pointer at 120 and Vertical 4, the height is
                                // 68.
                                rowFields[i].Height = mouseY - (int)rowFields.FieldTop(i) - padding.Vertical / 2;
                            }
                            SetInfectedBottomRowFieldHeight();
                            break;
                        }
                    }
                    DoDockAndAnchorLayout();
                }
            }

            // Clearing both flags here ends the drag, so a later MouseMove with a button held does
            // not move a splitter until a new MouseDown hits a boundary.
            mouseDownInDraggingColumnFieldArea = false;
            mouseDownInDraggingRowFieldArea = false;

            hSplitter.ShowDraggingLine = false;
            vSplitter.ShowDraggingLine = false;
        }

        private void RowFields_BeforeAddRowField(object sender, LayoutPanelRowFieldEventArgs e)
        {
            if ((BeforeAddRowField != null) && !MessageBlocked)
            {
                BeforeAddRowField(this, new LayoutPanelEventArgs(e.Field, e.FieldIndex));
            }
        }

        private void RowFields_BeforeRemoveRowField(object sender, LayoutPanelRowFieldEventArgs e)
        {
            if ((BeforeRemoveRowField != null) && !MessageBlocked)
            {
                BeforeRemoveRowField(this, new LayoutPanelEventArgs(e.Field, e.FieldIndex));
            }
        }

        private void RowFields_RowFieldAdded(object sender, LayoutPanelRowFieldEventArgs e)
        {
            if ((RowFieldAdded != null) && !MessageBlocked)
            {
                RowFieldAdded(this, new LayoutPanelEventArgs(e.Field, e.FieldIndex));
            }
        }

        private void RowFields_RowFieldRemoved(object sender, LayoutPanelRowFieldEventArgs e)
        {
            if ((RowFieldRemoved != null) && !MessageBlocked)
            {
                RowFieldRemoved(this, new LayoutPanelEventArgs(e.Field, e.FieldIndex));
            }
        }

        private void RowFields_RowFieldHeightChanged(object sender, LayoutPanelRowFieldEventArgs e)
        {
            SetInfectedBottomRowFieldHeight();
            DoDockAndAnchorLayout();
            if ((RowFieldHeightChanged != null) && !MessageBlocked)
            {
                RowFieldHeightChanged(this, new LayoutPanelEventArgs(e.Field, e.FieldIndex));
            }
        }

        void RowFields_RowHeightChanged(object sender, EventArgs e)
        {
            SetControlAutoSize();
        }

        /// <summary>
        /// Finds the first column that either crosses the panel's right edge or is the last one,
        /// resizes it to end exactly at the edge, and sets every later column to 0. For example,
        /// with a panel 300 wide and FieldLeft(2) at 250, column 2 becomes 50; if FieldLeft(2) were
        /// 320, it would become 0.
        /// </summary>
        internal void SetInfectedRightColumnFieldWidth()
        {
            for (int i = 0; i < columnFields.Count; i++)
            {
                if (((columnFields.FieldLeft(i) + columnFields[i].Width) > this.Width) ||
                    (i >= (columnFields.Count - 1)))
                {
                    // 调整本列宽度
                    if (this.Width >= (int)columnFields.FieldLeft(i))
                    {
                        columnFields[i].Width = this.Width - (int)columnFields.FieldLeft(i);
                    }
                    else
                    {
                        columnFields[i].Width = 0;
                    }

                    // 设置后续列宽度为0
                    for (int j = i + 1; j < columnFields.Count; j++)
                    {
                        columnFields[j].Width = 0;
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Same rule as for columns, applied to rows against the panel height: the first row
        /// crossing the bottom edge, or the last row, is resized to end at the edge, and every row
        /// after it is set to 0.
        /// </summary>
        internal void SetInfectedBottomRowFieldHeight()
        {
            for (int i = 0; i < rowFields.Count; i++)
            {
                if (((rowFields.FieldTop(i) + rowFields[i].Height) > this.Height) ||
                    (i >= (rowFields.Count - 1)))
                {
                    // 调整本行高度
                    if (this.Height >= (int)rowFields.FieldTop(i))
                    {
                        rowFields[i].Height = this.Height - (int)rowFields.FieldTop(i);
                    }
                    else
                    {
                        rowFields[i].Height = 0;
                    }

                    // 设置后续行高度为0
                    for (int j = i + 1; j < rowFields.Count; j++)
                    {
                        rowFields[j].Height = 0;
                    }

                    break;
                }
            }
        }

        // 列宽等于 布局面板宽度 / 列数
        // 行高等于 布局面板高度 / 行数
        internal void SetControlAutoSize()
        {
            // Equal split runs only when the panel is wider than the total padding between
            // columns. Every column except the last gets Width / Count with integer division, and
            // the last takes what remains from its FieldLeft. For a width of 301 and 3 columns,
            // the first two are 100 each. With no columns the loops do nothing.
            if (this.Width > ((columnFields.Count - 1) * padding.Horizontal))
            {
                for (int i = 0; i < columnFields.Count - 1; i++)
                {
                    columnFields[i].Width = this.Width / columnFields.Count;
                }

                if (columnFields.Count > 0)
                {
                    int lastColumnWidth = this.Width - (int)columnFields.FieldLeft(columnFields.Count - 1);
                    // A negative remainder leaves the last column's width unchanged instead of
                    // setting it.
                    if (lastColumnWidth >= 0)
                    {
                        columnFields[columnFields.Count - 1].Width = lastColumnWidth;
                    }
                }
            }

            if (this.Height > ((rowFields.Count - 1) * padding.Vertical))
            {
                for (int i = 0; i < rowFields.Count - 1; i++)
                {
                    rowFields[i].Height = this.Height / rowFields.Count;
                }

                if (rowFields.Count > 0)
                {
                    int lastRowHeight = this.Height - (int)rowFields.FieldTop(rowFields.Count - 1);
                    if (lastRowHeight >= 0)
                    {
                        rowFields[rowFields.Count - 1].Height = lastRowHeight;
                    }
                }
            }
            // Layout runs whether or not either split applied.
            DoDockAndAnchorLayout();
        }

        /// <summary>
        /// Cell records keep references to the controls, so they are dropped along with the grids;
        /// otherwise layout would keep positioning the removed controls.
        /// </summary>
        private void Grids_LayoutGridCleared(object sender, EventArgs e)
        {
            occupiedCells.Clear();
        }
        #endregion
        /// <summary>
        /// 占用单元格的记录类。
        /// </summary>
        /// <remarks>
        /// 本类用于记录布局面板中占用的元素情况。
        /// 布局面板的占用情况按行方向从左到右，按列方向从上到下记录。
        /// <para>
        /// 当前记录的单元格大小不必等于布局面板当前正在使用的列和行的数量。
        /// </para>
        /// </remarks>
        internal class OccupiedCell
        {
            #region 私有成员
            /// <summary>
            /// Column and row are zero-based field indices, and the spans count how many fields
            /// FieldWidth and FieldHeight add up from that index.
            /// </summary>
            int row;
            int column;
            int rowSpan;
            int columnSpan;
            internal Control control;

            #endregion
            /// <summary>
            /// 初始化 <see cref="OccupiedCell"/> 类的新实例。
            /// </summary>
            public OccupiedCell()
            {
            }
            #region 类属性

            internal int Row
            {
                get
                {
                    return row;
                }
                set
                {
                    if (row < 0)
                    {
                        return;
                    }
                    row = value;
                }
            }

            internal int Column
            {
                get
                {
                    return column;
                }
                set
                {
                    if (column < 0)
                    {
                        return;
                    }
                    column = value;
                }
            }

            internal int ColumnSpan
            {
                get
                {
                    return columnSpan;
                }
                set
                {
                    if (columnSpan < 0)
                    {
                        return;
                    }
                    columnSpan = value;
                }
            }

            internal int RowSpan
            {
                get
                {
                    return rowSpan;
                }
                set
                {
                    if (rowSpan < 0)
                    {
                        return;
                    }
                    rowSpan = value;
                }
            }
            #endregion
            #region 私有和保护方法

            /// <summary>
            /// 获取当前控件覆盖的单元格数量。
            /// </summary>
            internal int GetOccupiedCells()
            {
                // Number of cells covered; records created by CreateOccupiedCell give 1 × 1 = 1.
                return columnSpan * rowSpan;
            }
            #endregion
        }

        /// <summary>
        /// 占用单元格记录类的集合类。
        /// </summary>
        internal class OccupiedCellCollection : System.Collections.ReadOnlyCollectionBase
        {
            #region 构造和析构
            /// <summary>
            /// Records can only be changed through the internal Add, Clear and Remove, because
            /// ReadOnlyCollectionBase exposes only reading to outside callers.
            /// </summary>
            internal OccupiedCellCollection()
            {
            }
            #endregion
            #region 公共方法
            internal void Add(OccupiedCell value)
            {
                InnerList.Add(value);
            }

            internal void Clear()
            {
                InnerList.Clear();
            }

            internal OccupiedCell this[int index]
            {
                get
                {
                    // An index out of range yields null instead of throwing.
                    if ((index >= 0) && (index < InnerList.Count))
                    {
                        return (OccupiedCell)InnerList[index];
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            internal void Remove(OccupiedCell value)
            {
                // ArrayList.Remove removes the first entry equal to the value; OccupiedCell does
                // not override Equals, so that means the same instance. A value not in the list
                // leaves it unchanged.
                InnerList.Remove(value);
            }

            #endregion
        }
    }
}
