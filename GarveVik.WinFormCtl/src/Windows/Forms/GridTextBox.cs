/*
 * Combines a text box and a "…" button in a panel with a borderless, owned form that drops down a
 * read-only Grid of nodes to pick a value from. Style decides when the button shows and whether
 * the drop-down opens on a button click or on focus; focus, key and mouse handlers all funnel into
 * PerformButtonClick, ShowGrid and HideGrid. processingButtonClick keeps the drop-down open while
 * focus moves among box, button and grid, and processingGridViewSelect stops a pick from
 * re-filtering or reopening the grid. A pick copies the node's first field into the text, raises
 * SelectedItemChanged and stores the node in Tag, which makes the next text change clear the
 * filter instead of narrowing it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.VisualBasic;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms {
	public class GridTextBox : ControlBase {
		/// <summary>
		/// Starting panel height, applied in the constructor after InitializeComponent has sized
		/// the panel.
		/// </summary>
		private const int DEFAULT_TEXTBOX_HEIGHT = 21;
		/// <summary>
		/// Default for maxDropDownItems, the cap on how many node rows ShowGrid sizes the drop-down
		/// form to fit.
		/// </summary>
		private const int DEFAULT_DROPDOWN_ITEMS_MAXIMUM = 8;
		private const string DEFAULT_GRIDHEADER_FIELDNAME_TEXT = "属性";
		private const string DEFAULT_GRIDHEADER_FIELDVALUE_TEXT = "值";

		public const int DefaultMaxDropDownItems = 8;
		public const int DefaultDropDownGridWidth = 250;

		#region Fields
		private Grid grid;
		private NodeField nodeField;
		private EventHandler<ViewEventArgs> selectedItemChanged;
		private EventHandler buttonClick;
		private EventHandler doubleClick;
		private EventHandler textChanged;
		private KeyEventHandler keyDown;
		private Button button;
		private NumericTextBox textBox;
		private Panel pnlTextBox;
		private Form gridForm;
		private GridTextBoxStyle style;
		private int maxDropDownItems;
		/// <summary>
		/// True only between ShowGrid and HideGrid; while true, Resize leaves the inner controls'
		/// heights alone.
		/// </summary>
		private bool gridIsVisible;
		private bool numeric;
		/// <summary>
		/// Set after a click, key or focus opens the drop-down; while set, losing focus to the
		/// button, box or grid does not close it. HideGrid, a finished pick, and PerformButtonClick
		/// when the grid ends up closed all clear it.
		/// </summary>
		private bool processingButtonClick;
		/// <summary>
		/// True only while a grid pick writes the text box, so TextBox_TextChanged skips filtering
		/// and TextBox_GotFocus skips reopening the grid.
		/// </summary>
		private bool processingGridViewSelect;
		private NumericType numericType;
		private string filterHeader;
		private string filter;
		private System.ComponentModel.Container components;
		#endregion

		#region Constructors
		public GridTextBox()
			: base() {
			this.InitializeComponent();
			this.button.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Button_KeyDown);
			this.button.GotFocus += new System.EventHandler(this.Button_GotFocus);
			this.button.LostFocus += new System.EventHandler(this.Button_LostFocus);
			this.button.MouseEnter += new System.EventHandler(this.Button_MouseEnter);
			this.button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Button_MouseUp);

			// Headers are hidden and whole rows highlight, so the drop-down reads as a plain list;
			// the two Header handlers wired below keep columns added later on custom captions and
			// read-only.
			this.grid = new Grid(true);
			this.grid.Dock = DockStyle.Fill;
			this.grid.Width = this.Width;
			this.grid.ShowRowHeader = false;
			this.grid.ShowColumnHeader = false;
			this.grid.View.FullRowSelect = true;
			this.grid.Header.IndexColumnHeader.CaptionStyle = ColumnHeaderCaptionStyle.CustomCaption; // Column Header
			this.grid.Header.TreeColumnHeader.CaptionStyle = ColumnHeaderCaptionStyle.CustomCaption; // Column Header
			this.grid.Header.ColumnHeaderAdded += new EventHandler<GridHeaderEventArgs>(this.GridHeader_ColumnHeaderAdded);
			this.grid.Header.ColumnHeaderFieldAdded += new EventHandler<GridHeaderEventArgs>(this.GridHeader_ColumnHeaderFieldAdded);
			// Borderless and kept out of the taskbar so the form acts as a pop-up; each change in
			// its visibility repositions it next to the text panel.
			this.gridForm.FormBorderStyle = FormBorderStyle.None;
			this.gridForm.ShowInTaskbar = false;
			this.gridForm.VisibleChanged += new System.EventHandler(this.GridForm_VisibleChanged);
			this.gridForm.Controls.Add(this.grid);
			this.grid.View.DoubleClick += new System.EventHandler(this.View_DoubleClick);
			this.grid.View.KeyDown += new System.Windows.Forms.KeyEventHandler(this.View_KeyDown);

			this.textBox.DoubleClick += new System.EventHandler(this.TextBox_DoubleClick);
			this.textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown);
			this.textBox.GotFocus += new System.EventHandler(this.TextBox_GotFocus);
			this.textBox.LostFocus += new System.EventHandler(this.TextBox_LostFocus);
			this.textBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			// Replaces the designer's Numeric = true with the field's default of false, so the box
			// starts non-numeric until Numeric is assigned.
			this.textBox.Numeric = this.numeric;
			this.Resize += new System.EventHandler(this.GridTextBox_Resize);
			this.ParentChanged += new System.EventHandler(this.GridTextBox_ParentChanged);
			this.maxDropDownItems = DEFAULT_DROPDOWN_ITEMS_MAXIMUM;
			this.pnlTextBox.Height = DEFAULT_TEXTBOX_HEIGHT;
			// Both start hidden; ShowButton and ShowGrid bring them up according to Style.
			this.HideButton();
			this.HideGrid();
		}
		#endregion
		/// <summary>
		/// Detaches the handlers wired to the grid header, the grid view and the text box, then
		/// disposes the designer container when called from Dispose().
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (this.grid != null) {
				if (this.grid.Header != null) {
					this.grid.Header.ColumnHeaderAdded -= new EventHandler<GridHeaderEventArgs>(this.GridHeader_ColumnHeaderAdded);
					this.grid.Header.ColumnHeaderFieldAdded -= new EventHandler<GridHeaderEventArgs>(this.GridHeader_ColumnHeaderFieldAdded);
				}
				if (this.grid.View != null) {
					this.grid.View.DoubleClick -= new System.EventHandler(this.View_DoubleClick);
					this.grid.View.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.View_KeyDown);
				}
			}
			this.nodeField = null;
			if (this.textBox != null) {
				this.textBox.DoubleClick -= new System.EventHandler(this.TextBox_DoubleClick);
				this.textBox.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown);
				this.textBox.GotFocus -= new System.EventHandler(this.TextBox_GotFocus);
				this.textBox.LostFocus -= new System.EventHandler(this.TextBox_LostFocus);
				this.textBox.TextChanged -= new System.EventHandler(this.TextBox_TextChanged);
			}
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region InitializeComponent
		private void InitializeComponent() {
			this.pnlTextBox = new System.Windows.Forms.Panel();
			this.button = new System.Windows.Forms.Button();
			this.textBox = new GarveVik.WinFormCtl.Windows.Forms.NumericTextBox();
			this.gridForm = new System.Windows.Forms.Form();
			this.pnlTextBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTextBox
			// 
			this.pnlTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.pnlTextBox.Controls.Add(this.button);
			this.pnlTextBox.Controls.Add(this.textBox);
			this.pnlTextBox.Location = new System.Drawing.Point(0, 0);
			this.pnlTextBox.Name = "pnlTextBox";
			this.pnlTextBox.Size = new System.Drawing.Size(200, 21);
			this.pnlTextBox.TabIndex = 2;
			// 
			// button
			// 
			this.button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button.Location = new System.Drawing.Point(175, 2);
			this.button.Name = "button";
			this.button.Size = new System.Drawing.Size(24, 17);
			this.button.TabIndex = 2;
			this.button.Text = "…";
			// 
			// textBox 
			// 
			this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.textBox.Location = new System.Drawing.Point(0, 0);
			this.textBox.Name = "textBox";
			this.textBox.Numeric = true;
			this.textBox.Size = new System.Drawing.Size(200, 21);
			this.textBox.TabIndex = 1;
			this.textBox.Text = "";
			// 
			// gridForm
			// 
			this.gridForm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.gridForm.Location = new System.Drawing.Point(0, 22);
			this.gridForm.Name = "gridForm";
			this.gridForm.Size = new System.Drawing.Size(200, 128);
			this.gridForm.TabIndex = 3;
			// 
			// GridTextBox
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.pnlTextBox);
			this.Name = "GridTextBox";
			this.Size = new System.Drawing.Size(200, 21);
			this.pnlTextBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Property
		public override Color BackColor {
			get {
				// Colour lives on the inner text box, so the BackColor assignment in
				// InitializeComponent lands there too.
				return textBox.BackColor;
			}
			set {
				textBox.BackColor = value;
			}
		}
		public BorderStyle BorderStyle {
			get {
				return this.textBox.BorderStyle;
			}
			set {
				if (this.textBox.BorderStyle != value) {
					this.textBox.BorderStyle = value;
					// Button and text offsets depend on the border, so a change runs the layout
					// again.
					GridTextBox_Layout();
				}
			}
		}
		public bool ButtonFocused {
			get {
				return this.button.Focused;
			}
		}
		public string FilterHeader {
			get {
				return filterHeader;
			}
			set {
				filterHeader = value;
				// Also gates filtering: TextBox_TextChanged rebuilds the grid filter only while
				// this is non-empty.
				grid.FilterHeader = value;
			}
		}
		public string Filter {
			get {
				return filter;
			}
			set {
				if (filter != value) {
					filter = value;
					grid.Filter = value;
				}
			}
		}
		/// <summary>
		/// Reports true when the text box, the button or the drop-down grid holds focus, rather
		/// than the container itself.
		/// </summary>
		public bool Focused {
			get {
				if (textBox != null && textBox.Focused) return true;
				if (button != null && button.Focused) return true;
				if (grid != null && grid.Focused) return true;
				return false;
			}
		}
		internal Grid Grid {
			get {
				return this.grid;
			}
		}
		public ColumnHeaderFieldCollection GridIndexColumnHeaderFields {
			get {
				return this.grid.Header.IndexColumnHeader.Fields;
			}
		}
		public ColumnHeaderFieldCollection GridTreeColumnHeaderFields {
			get {
				return this.grid.Header.TreeColumnHeader.Fields;
			}
		}
		public ColumnHeaderCollection GridFixedColumnHeaders {
			get {
				return this.grid.Header.FixedColumnHeaders;
			}
		}
		public ColumnHeaderCollection GridDynamicColumnHeaders {
			get {
				return this.grid.Header.DynamicColumnHeaders;
			}
		}
		public NodeCollection GridItems {
			get {
				return this.grid.View.Nodes;
			}
		}
		public int DropDownGridWidth {
			get {
				return this.grid.Width;
			}
			set {
				// Non-positive widths are ignored; the form and the grid are always given the same
				// width.
				if (value > 0) {
					this.gridForm.Width = value;
					this.grid.Width = value;
				}
			}
		}
		public int MaxDropDownItems {
			get {
				return this.maxDropDownItems;
			}
			set {
				if (this.maxDropDownItems != value) {
					this.maxDropDownItems = value;
					GridTextBox_Layout();
				}
			}
		}
		public int MaxLength {
			get {
				return this.textBox.MaxLength;
			}
			set {
				this.textBox.MaxLength = value;
			}
		}
		public bool Multiline {
			get {
				return this.textBox.Multiline;
			}
			set {
				if (this.textBox.Multiline != value) {
					this.textBox.Multiline = value;
					// A multiline box takes the panel's full height instead of its single-line
					// height.
					if (this.textBox.Multiline) {
						this.textBox.Height = this.pnlTextBox.Height;
					}
					GridTextBox_Layout();
				}
			}
		}
		internal NodeField NodeField {
			get {
				return this.nodeField;
			}
			set {
				this.nodeField = value;
			}
		}
		public bool Numeric {
			get {
				return this.numeric;
			}
			set {
				this.numeric = value;
				this.textBox.Numeric = value;
				// Runs whatever value is assigned: text that Visual Basic's IsNumeric rejects is
				// cleared, so "12.5" stays and "abc" is emptied.
				if (Information.IsNumeric(this.textBox.Text) == false) {
					this.textBox.Clear();
				}
			}
		}
		public NumericType NumericType {
			get {
				return this.numericType;
			}
			set {
				this.numericType = value;
				this.textBox.NumericType = value;
			}
		}
		public bool ReadOnly {
			get {
				return this.textBox.ReadOnly;
			}
			set {
				this.textBox.ReadOnly = value;
			}
		}
		public int SelectionLength {
			get {
				return this.textBox.SelectionLength;
			}
			set {
				// Negative values are ignored rather than passed on to the text box, which throws
				// for them.
				if (value >= 0) {
					this.textBox.SelectionLength = value;
				}
			}
		}
		public int SelectionStart {
			get {
				return this.textBox.SelectionStart;
			}
			set {
				if (value >= 0) {
					this.textBox.SelectionStart = value;
				}
			}
		}
		public GridTextBoxStyle Style {
			get {
				return style;
			}
			set {
				if (style != value) {
					style = value;
					// Any style but the button-click drop-down closes an open drop-down form;
					// ShowButtonNever also hides the button.
					if (style != GridTextBoxStyle.ShowDropDownGridWhenButtonClicked) {
						this.gridForm.Visible = false;
					}
					if (style == GridTextBoxStyle.ShowButtonNever) {
						this.HideButton();
					}
				}
			}
		}
		public override string Text {
			get {
				return this.textBox.Text;
			}
			set {
				this.textBox.Text = value;
			}
		}
		public HorizontalAlignment TextAlign {
			get {
				return this.textBox.TextAlign;
			}
			set {
				this.textBox.TextAlign = value;
			}
		}
		#endregion

		#region Event
		/// <summary>
		/// Custom accessors keep handlers in private fields so the control raises these events
		/// itself; TextChanged, DoubleClick and KeyDown hide the base events and are forwarded from
		/// the inner text box with this control as sender.
		/// </summary>
		public event EventHandler<ViewEventArgs> SelectedItemChanged {
			add {
				this.selectedItemChanged = (EventHandler<ViewEventArgs>)System.Delegate.Combine(this.selectedItemChanged, value);
			}
			remove {
				this.selectedItemChanged = (EventHandler<ViewEventArgs>)System.Delegate.Remove(this.selectedItemChanged, value);
			}
		}
		public event EventHandler ButtonClick {
			add {
				this.buttonClick = (EventHandler)System.Delegate.Combine(this.buttonClick, value);
			}
			remove {
				this.buttonClick = (EventHandler)System.Delegate.Remove(this.buttonClick, value);
			}
		}
		public new event EventHandler DoubleClick {
			add {
				this.doubleClick = (EventHandler)System.Delegate.Combine(this.doubleClick, value);
			}
			remove {
				this.doubleClick = (EventHandler)System.Delegate.Remove(this.doubleClick, value);
			}
		}
		public new event EventHandler TextChanged {
			add {
				this.textChanged = (EventHandler)System.Delegate.Combine(this.textChanged, value);
			}
			remove {
				this.textChanged = (EventHandler)System.Delegate.Remove(this.textChanged, value);
			}
		}
		public new event KeyEventHandler KeyDown {
			add {
				this.keyDown = (KeyEventHandler)System.Delegate.Combine(this.keyDown, value);
			}
			remove {
				this.keyDown = (KeyEventHandler)System.Delegate.Remove(this.keyDown, value);
			}
		}
		#endregion

		#region This method is called on button KeyDown
		// Handles the button's space or enter key down message.
		private void Button_KeyDown(object sender, KeyEventArgs e) {
			// The flag is set after the click, so it ends up true whatever PerformButtonClick did
			// with it, and a keyboard-opened drop-down survives the focus changes that follow.
			if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return) {
				this.PerformButtonClick();
				this.processingButtonClick = true;
			}
		}
		#endregion

		#region This method is called on button GotFocus
		// Handles the button gaining focus.
		private void Button_GotFocus(object sender, EventArgs e) {
			// Tabbing onto the button in focus style closes the drop-down unless a click is being
			// processed.
			if (this.style == GridTextBoxStyle.ShowDropDownGridWhenFocused && !this.processingButtonClick) {
				this.HideGrid();
			}
		}
		#endregion

		#region This method is called on button LostFocus
		// Handles the button losing focus.
		private void Button_LostFocus(object sender, EventArgs e) {
			if (this.processingButtonClick) {
				// Make sure the button control does not retain focus if processed
				Platform.SendMessage(this.button.Handle, 243, 2, 0);
			}
			// The button shares the text box's close rule, so focus leaving either part is judged
			// the same way.
			this.DoTextBoxButtonLostFocus();
		}
		#endregion

		#region This method is called on button MouseEnter
		// Handles the button mouse enter. We do This so the cursor doesn't
		// Default to the current grid header's resize icon.
		private void Button_MouseEnter(object sender, EventArgs e) {
			this.Cursor = Cursors.Default;
		}
		#endregion

		#region This method is called on button MouseUp
		// Handles the button's mouse up message for display styles that
		// Show the button when the textbox is changed or focused.
		private void Button_MouseUp(object sender, MouseEventArgs e) {
			// Only these three styles act on a mouse-up over the button.
			if (this.style == GridTextBoxStyle.ShowButtonWhenFocused ||
				this.style == GridTextBoxStyle.ShowDropDownGridWhenButtonClicked ||
				this.style == GridTextBoxStyle.ShowDropDownGridWhenFocused) {
				this.PerformButtonClick();
				this.processingButtonClick = true;
			}
		}
		#endregion

		#region This method is called on gridForm visible changed
		private void GridForm_VisibleChanged(object sender, EventArgs e) {
			this.SetGridFormLocation();
		}
		/// <summary>
		/// Places the drop-down below the text panel in screen coordinates, or above it when the
		/// combined rectangle would leave the primary screen. For example, with the panel at screen
		/// y=1000, height 21 and form height 128 on a 1080-high screen, the union exceeds the
		/// screen, so Top = 1000 - 128 = 872. At y=100 it fits, and Top = 100 + 0 + 21 = 121.
		/// </summary>
		private void SetGridFormLocation() {
			if (this.gridForm == null || this.gridForm.IsDisposed) return;
			if (this.pnlTextBox == null || this.pnlTextBox.IsDisposed) return;
			Rectangle rectFrom = this.RectangleToScreen(pnlTextBox.Bounds);
			rectFrom.Height += this.gridForm.Height;
			if (Rectangle.Union(rectFrom, Screen.PrimaryScreen.Bounds) != Screen.PrimaryScreen.Bounds) {
				this.gridForm.Top = rectFrom.Top - this.gridForm.Height;
			}
			else {
				this.gridForm.Top = rectFrom.Top + this.pnlTextBox.Top + this.pnlTextBox.Height;
			}
			this.gridForm.Left = this.RectangleToScreen(this.pnlTextBox.Bounds).Left;
		}
		#endregion

		#region This method is called on Grid Header column Header added
		/// <summary>
		/// Each column header added later also gets a custom caption, matching the two built-in
		/// headers set in the constructor.
		/// </summary>
		private void GridHeader_ColumnHeaderAdded(object sender, GridHeaderEventArgs e) {
			e.columnHeader.CaptionStyle = ColumnHeaderCaptionStyle.CustomCaption;
		}
		#endregion

		#region This method iscalled on Grid Header column Header field added
		/// <summary>
		/// Each added field is made read-only, so the drop-down cannot be edited.
		/// </summary>
		private void GridHeader_ColumnHeaderFieldAdded(object sender, GridHeaderEventArgs e) {
			e.columnHeaderField.ReadOnly = true;
		}
		#endregion

		#region This method is called on gridTextBox Form layout
		private void GridTextBox_Layout() {
			// With no border the text is centred vertically: panel height 21 and client height 17
			// give Top = Round(4 / 2) = 2.
			if (this.BorderStyle == BorderStyle.None) { // Align textBox in pnlTextBox
				this.textBox.Top = (int) Math.Round((double)(this.pnlTextBox.Height - this.textBox.ClientSize.Height) / 2);
				this.textBox.Left = 0;
			}
			else {
				this.textBox.Top = 0;
				this.textBox.Left = 0;
			}
			if (this.BorderStyle == BorderStyle.None) { // Align button in pnlTextBox
				this.button.Top = (int) Math.Round((double)(this.pnlTextBox.Height - this.button.ClientSize.Height) / 2);
				// The button sits flush right with no border and is inset by the border width
				// otherwise (2 px for Fixed3D, 1 px for FixedSingle), so it stays inside the
				// frame.
				this.button.Left = this.Width - this.button.Width;
			}
			if (this.BorderStyle == BorderStyle.Fixed3D) { // Align button in pnlTextBox
				this.button.Top = this.textBox.Top + 2;
				this.button.Left = this.Width - this.button.Width - 2;
			}
			if (this.BorderStyle == BorderStyle.FixedSingle) {
				this.button.Top = this.textBox.Top + 1;
				this.button.Left = this.Width - this.button.Width - 1;
			}
		}
		#endregion

		#region This method is called on gridTextBox resize
		// Sets the sizes and borders of the internal controls appropriately.
		private void GridTextBox_Resize(object sender, EventArgs e) {
			// Adjust the sizes of the internal controls while the grid is not dropped down.
			if (!this.gridIsVisible) {
				this.pnlTextBox.Height = this.Height;
				this.textBox.Height = this.Height;
				// The button is shortened by twice the border width to fit inside the frame: a
				// height of 21 gives 17 for Fixed3D and 19 for FixedSingle.
				if (this.BorderStyle == BorderStyle.None) {
					this.button.Height = this.Height;
				}
				if (this.BorderStyle == BorderStyle.Fixed3D) {
					this.button.Height = this.Height - 4;
				}
				if (this.BorderStyle == BorderStyle.FixedSingle) {
					this.button.Height = this.Height - 2;
				}
				this.GridTextBox_Layout();
			}
		}
		#endregion

		#region This method calculates the prefered grid height
		// Returns the preferred height of the grid's view.
		private int CalculatePreferedGridHeight(int dropDownItems) {
			// For example, header 20 and NodeHeight 18 with 8 items give 20 + 144 = 164.
			return grid.Header.Height + (int) (grid.View.NodeHeight * dropDownItems);
		}
		#endregion

		#region This method calculates the grid items' height
		// Returns the total height of the items in the Grid.
		private int CalculateGridItemTotalHeight() {
			// Adds 3 px to the row total before truncating; 3 nodes of height 18 under a header of
			// 20 give 20 + 57 = 77.
			return grid.Header.Height + (int) (grid.View.NodeHeight * grid.View.NodesAll.Count + 3f);
		}
		#endregion

		#region This method is called bu perorm button click
		/// <summary>
		/// Toggles the drop-down: an open grid closes only in button-click style, and a closed one
		/// is asked to open, which ShowGrid ignores for other styles or an empty grid.
		/// </summary>
		private void PerformButtonClick() {
			// Decide how we're displaying closed or opened.
			if (this.gridIsVisible) {
				if (this.style == GridTextBoxStyle.ShowDropDownGridWhenButtonClicked) {
					this.HideGrid();
				}
			}
			else {
				this.ShowGrid();
			}
			// Only when a ButtonClick handler exists and the grid is closed after it runs is the
			// click flag cleared and focus handed back to the text box.
			if (this.buttonClick != null) {
				this.buttonClick(this, new EventArgs());
				if (!gridIsVisible) {
					this.processingButtonClick = false;
					// Make sure the button control does not retain focus if processed
					Platform.SendMessage(this.button.Handle, 243, 0, 0);
					// Set focus to the textbox for further editing
					this.textBox.Focus();
				}
			}
		}
		#endregion

		#region This method add a node
		public void AddNode(Node node, int parentID) {
			this.grid.View.AddNode(node, parentID);
		}
		#region This method load from nodesAll
		/// <summary>
		/// Marks every field of every loaded node read-only. Spans are indexed with fixed headers
		/// first and dynamic headers after, so with 2 fixed headers and 1 dynamic header, span 2
		/// maps to DynamicColumnHeaders[0].
		/// </summary>
		internal void LoadNodes(ReadOnlyNodeCollection nodesAll, Node selectedNode) {
			this.grid.LoadNodes(nodesAll, selectedNode);
			foreach (Node node in this.grid.NodesAll) {
				for (int i = 0; i < this.grid.Header.FixedColumnHeaders.Count; i++) {
					for (int j = 0; j < this.grid.Header.FixedColumnHeaders[i].Fields.Count; j++) {
						node.Spans[i][j].ReadOnly = true;
					}
				}
				for (int i = grid.Header.FixedColumnHeaders.Count; i < grid.Header.FixedColumnHeaders.Count + grid.Header.DynamicColumnHeaders.Count; i++) {
					for (int j = 0; j < grid.Header.DynamicColumnHeaders[i - grid.Header.FixedColumnHeaders.Count].Fields.Count; j++) {
						node.Spans[i][j].ReadOnly = true;
					}
				}
			}
		}
		#endregion
		#endregion

		#region This method sets the button focus
		public void SetButtonFocus() {
			this.button.Focus();
		}
		#endregion

		#region This method set selection
		public void SelectAll() {
			this.textBox.SelectAll();
		}
		#endregion

		#region This method show button
		private void ShowButton() {
			if (this.style == GridTextBoxStyle.ShowButtonNever) {
				return;
			}
			// The form's scaling moves the button with the panel's children after it was laid
			// out; laid out again here it stays at the right end of the box.
			this.GridTextBox_Layout();
			this.button.Visible = true;
		}
		#endregion

		#region This method show grid
		private void ShowGrid() {
			// Only the two drop-down styles open the form, and never while the grid has no nodes.
			if (this.style != GridTextBoxStyle.ShowDropDownGridWhenButtonClicked && this.style != GridTextBoxStyle.ShowDropDownGridWhenFocused) {
				return;
			}
			if (grid.View.NodesAll.Count == 0) {
				return;
			}
			gridIsVisible = true;
			Platform.SendMessage(this.button.Handle, 243, 2, 0);
			this.grid.View.RefreshDisplay();
			if (gridForm != null && !gridForm.IsDisposed) {
				// Takes the smaller of the capped preferred height and the actual content height,
				// so a few nodes give a short list; 164 against 77 gives 77.
				this.gridForm.Height = Math.Min(this.CalculatePreferedGridHeight(this.maxDropDownItems), this.CalculateGridItemTotalHeight());
				// Making the containing form the owner keeps the drop-down above that form.
				this.gridForm.Owner = FindForm();
				Platform.ShowWindow(this.gridForm.Handle, 8);// Shows a window in its most recent size and position.
			}
		}
		#endregion

		#region This method clear
		public void Clear() {
			this.textBox.Clear();
		}
		#endregion

		#region This method hide Button
		private void HideButton() {
			// The text box takes back the width the button used.
			this.textBox.Width = this.Width;
			this.button.Visible = false;
		}
		#endregion

		#region This method hide Grid
		private void HideGrid() {
			if (this.style != GridTextBoxStyle.ShowDropDownGridWhenButtonClicked && this.style != GridTextBoxStyle.ShowDropDownGridWhenFocused) {
				return;
			}
			this.gridIsVisible = false;
			// Shrinks the control back to the text row.
			this.Height = this.pnlTextBox.Height;
			if (gridForm != null && !gridForm.IsDisposed) {
				this.gridForm.Visible = false;
			}
			this.processingButtonClick = false; // allows for repeated clicks when grid closes
			// Make sure the button control does not retain focus if processed
			Platform.SendMessage(this.button.Handle, 243, 0, 0);
		}
		#endregion

		#region This method is called on textBox DoubleClick
		private void TextBox_DoubleClick(object sender, EventArgs e) {
			if (this.style == GridTextBoxStyle.ShowDropDownGridWhenButtonClicked) {
				if (!this.button.Focused) {
					this.button.Focus();
				}
				this.PerformButtonClick();
				this.processingButtonClick = true;
			}
			if (this.doubleClick != null) {
				this.doubleClick(this, e);
			}
		}
		#endregion

		#region This method is called on textBox KeyDown
		private void TextBox_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				// Enter with an active filter picks the single matching node; with zero or several
				// matches it is swallowed and KeyDown is not raised. When the filter is not ready,
				// Enter falls through to KeyDown.
				if (grid.FilterIsReady) {
					if (grid.FilterValidatedNodeCount == 1) {
						this.View_DoubleClick(this, EventArgs.Empty);
						HideGrid();
					}
					else {
						return;
					}
				}
			}
			else if (this.grid.FilterHeader != null) {
				// Any other key means typing has resumed, so clearing Tag lets the next text
				// change apply the filter again.
				this.Tag = null;
			}
			if (keyDown != null) keyDown(this, e);
		}
		#endregion

		#region This method is called on textBox GotFocus
		private void TextBox_GotFocus(object sender, EventArgs e) {
			// Skipped during a pick, so focus returning to the box does not reopen the grid.
			if (!this.processingGridViewSelect) {
				this.DoTextBoxGotFocus();
			}
		}
		private void DoTextBoxGotFocus() {
			if (this.style == GridTextBoxStyle.ShowButtonWhenFocused ||
				this.style == GridTextBoxStyle.ShowDropDownGridWhenButtonClicked) {
				this.ShowButton();
			}
			if (this.style == GridTextBoxStyle.ShowButtonNever) {
				// Make sure the button control does not retain focus if processed
				Platform.SendMessage(this.button.Handle, 243, 0, 0);
			}
			// In focus style, focus opens the grid and clears the filter so every node shows. It
			// also sets the click flag, so moving focus into the grid does not close the
			// drop-down.
			if (this.style == GridTextBoxStyle.ShowDropDownGridWhenFocused) {
				this.ShowButton();
				this.PerformButtonClick(); // The textbox is focused so drop down the grid view
				grid.Filter = string.Empty;
				this.processingButtonClick = true;
			}
		}
		#endregion

		#region This method is called on textBox LostFocus
		private void TextBox_LostFocus(object sender, EventArgs e) {
			this.DoTextBoxButtonLostFocus();
		}
		private void DoTextBoxButtonLostFocus() {
			if (style == GridTextBoxStyle.ShowDropDownGridWhenFocused ||
				style == GridTextBoxStyle.ShowDropDownGridWhenButtonClicked) {
				// Closes unless a click is in progress and focus is still on one of the three
				// parts; the button is hidden as well unless it holds focus.
				if (!processingButtonClick || (!this.button.Focused && !textBox.Focused && !grid.Focused)) {
					HideGrid();
					if (!button.Focused) {
						HideButton();
					}
				}
			}
		}
		#endregion

		#region This method is called on textBox TextChanged
		private void TextBox_TextChanged(object sender, EventArgs e) {
			// Skipped during a pick and when no FilterHeader is set. After a pick, Tag holds the
			// node and the filter is cleared; otherwise the filter is grid.FilterHeader plus the
			// trimmed text, so header "H" and text " ab " give "Hab".
			if (!processingGridViewSelect && !String.IsNullOrEmpty(filterHeader)) {
				if (Tag != null) {
					grid.Filter = string.Empty;
				}
				else {
					grid.Filter = grid.FilterHeader + textBox.Text.Trim();
				}
			}
			if (textChanged != null)
				textChanged(this, e);
		}
		#endregion

		#region This method is called on view DoubleClick
		private void View_DoubleClick(object sender, EventArgs e) {
			this.processingGridViewSelect = true;
			// When exactly one node passes the filter, that node is taken even if it is not
			// selected; otherwise the grid's selection is used.
			if (grid.FilterValidatedNodeCount == 1) {
				this.DoSelectFromVisibleNodes();
			}
			else {
				this.DoSelectFromSelectedNodes();
			}
			this.processingGridViewSelect = false;
		}
		#endregion

		#region This method is called on view KeyDown
		private void View_KeyDown(object sender, KeyEventArgs e) {
			this.processingGridViewSelect = true;
			// Other keys leave the text unchanged and only toggle the flag around nothing.
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space) {
				if (grid.FilterValidatedNodeCount == 1) {
					this.DoSelectFromVisibleNodes();
				}
				else {
					this.DoSelectFromSelectedNodes();
				}
			}
			this.processingGridViewSelect = false;
		}
		#endregion

		#region This method select when nodes visible
		private void DoSelectFromVisibleNodes() {
			if (numeric) {
				// Takes the last visible node. In numeric mode a non-numeric value leaves the text
				// unchanged, yet the event is still raised and the node still stored.
				if (Information.IsNumeric(grid.View.VisibleNodes[grid.View.VisibleNodes.Count - 1].Spans[0][0].Value.ToString())) {
					textBox.Text = grid.View.VisibleNodes[grid.View.VisibleNodes.Count - 1].Spans[0][0].Value.ToString();
				}
			}
			else {
				textBox.Text = grid.View.VisibleNodes[grid.View.VisibleNodes.Count - 1].Spans[0][0].Value.ToString();
			}
			// Raise the selected item changed event so to further populate other form fields.
			if (selectedItemChanged != null) {
				ViewEventArgs args = new ViewEventArgs(grid.View.VisibleNodes[grid.View.VisibleNodes.Count - 1]);
				selectedItemChanged(this, args);
			}
			// Storing the node in Tag marks the text as a committed pick for TextBox_TextChanged.
			this.Tag = grid.View.VisibleNodes[grid.View.VisibleNodes.Count - 1];
			Node node = this.Tag as Node;
			if (node != null) {
				node.Selected = true;
			}
			// The grid should no longer process as we're exiting
			processingButtonClick = false;
			// The drop-down form is closed here once the pick is made.
			HideGrid();
			if (button.Visible) {
				button.Focus();
			}
		}
		#endregion

		#region This method select when nodes Selected
		private void DoSelectFromSelectedNodes() {
			// With no selection nothing changes and the grid stays open; a selected node that
			// fails an active filter is rejected the same way.
			if (grid.View.SelectedNodes.Count > 0) {
				if (grid.FilterIsReady) {
					if (grid.FilterValidate(grid.SelectedNodes[0]) == false) {
						return;
					}
				}
				// Gets the text from our selected cell
				if (numeric) {
					if (Information.IsNumeric(grid.SelectedNodes[0].Spans[0][0].Value.ToString())) {
						textBox.Text = grid.SelectedNodes[0].Spans[0][0].Value.ToString();
					}
				}
				else {
					textBox.Text = grid.SelectedNodes[0].Spans[0][0].Value.ToString();
				}
				// Raise the selected item changed event so to further populate other form fields.
				if (selectedItemChanged != null) {
					ViewEventArgs args = new ViewEventArgs(grid.View.SelectedNodes[0]);
					selectedItemChanged(this, args);
				}
				this.Tag = grid.View.SelectedNodes[0];
				Node node = this.Tag as Node;
				if (node != null) {
					node.Selected = true;
				}
				// The grid should no longer process as we're exiting
				processingButtonClick = false;
				HideGrid();
				if (this.button.Visible) {
					this.button.Focus();
				}
			}
		}
		#endregion

		#region This method is called on gridTextBox Parent changed
		private void GridTextBox_ParentChanged(object sender, EventArgs e) {
			// Removing before adding leaves a form with a single subscription however often the
			// parent changes.
			Form form = FindForm();
			if (form != null) {
				form.LocationChanged -= new System.EventHandler(this.ParentForm_LocationChanged);
				form.LocationChanged += new System.EventHandler(this.ParentForm_LocationChanged);
			}
		}
		#endregion

		#region This method is called on Pareant form location changed
		/// <summary>
		/// Keeps an open drop-down attached to the box when the containing form moves.
		/// </summary>
		private void ParentForm_LocationChanged(object sender, EventArgs e) {
			SetGridFormLocation();
		}
		#endregion
	}
}
