/*
 * Declares the event hooks, drawing defaults and state fields of a tree-like view control, plus
 * its construction, teardown and the first selection-colour properties. Each constructor creates
 * the component container and then runs view setup with a flag that chooses whether node field
 * editors are available. Dispose releases, in turn, the image list, the cached Graphics, the
 * editor child controls, the header, every node collection, the filter, the paths, brushes and
 * pens, and the scroll timer, and then detaches the control's own event handlers. The colour
 * properties store the new value and invalidate the control, so a change shows on the next paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace GarveVik.WinFormCtl.Windows.Forms {
  #region -- View --
  /// <summary>
  /// Represents a Windows TreeView like control that contains a collection of Node objects. 
  /// Instead of displaying a list of Nodes, it displays Node Fields for which very different abilities like Date Picker, 
  /// Check Box, Buttons etc. can be associated to a Node Field. This makes Project Tree, Hierarchal File Tree like Control.
  /// </summary>
  public partial class View : InnerControlBase {
    #region -- delegate and member --

    /// <summary>
    /// These events are internal, so only code in the same assembly can subscribe. The Before
    /// events carry ViewCancelEventArgs, while the after-the-fact events carry ViewEventArgs or
    /// plain EventArgs.
    /// </summary>
    internal event KeyEventHandler ArrowKeyPressed;
    internal event EventHandler<ViewCancelEventArgs> BeforeNodeFieldCheckedChange;
    internal event EventHandler<ViewCancelEventArgs> BeforeNodeFieldValueChange;
    internal event EventHandler<ViewCancelEventArgs> BeforeSelectedNodeChange;
    internal event EventHandler<ViewCancelEventArgs> BeforeSelectedNodeFieldChange;
    internal event EventHandler<NodeFieldControlEventArgs> BeforeShowNodeFieldControl;
    internal event EventHandler EndLoad;
    internal event EventHandler NodeFieldButtonClick;
    internal event EventHandler<ViewEventArgs> NodeFieldCheckedChanged;
    internal event EventHandler NodeFieldDateTimePickerValueChanged;
    internal event EventHandler NodeFieldDropButtonClick;
    internal event KeyEventHandler NodeFieldKeyDown;
    internal event EventHandler<ViewEventArgs> NodeFieldValueChanged;
    internal event EventHandler NodeFieldComboBoxSelectedIndexChanged;
    internal event EventHandler<ViewEventArgs> NodeFieldGridTextBoxSelectedItemChanged;
    internal event EventHandler NodeFieldGridTextBoxGotFocus;
    internal event EventHandler NodeFieldGridTextBoxLostFocus;
    internal event EventHandler NodeFieldGridTextBoxTextChanged;
    internal event EventHandler NodeExpansionChanged;
    internal event EventHandler<ViewEventArgs> NodeAdded;
    internal event EventHandler<ViewEventArgs> NodeChanged;
    internal event EventHandler<ViewEventArgs> NodeRemoved;
    internal event EventHandler NodeCleared;
    internal event EventHandler NodeFiltered;
    internal event EventHandler ScrollDown;
    internal event EventHandler ScrollLeft;
    internal event EventHandler ScrollRight;
    internal event EventHandler ScrollUp;
    /// <summary>
    /// Occurs after the Selected Node has been changed.
    /// </summary>
    public event EventHandler<ViewEventArgs> SelectedNodeChanged;
    /// <summary>
    /// Occurs after another Node Field has been selected by the mouse click.
    /// </summary>
    public event EventHandler<ViewEventArgs> SelectedNodeFieldChanged;
    /// <summary>
    /// Internal counterpart to topMostVisibleNodeIndex, raised for in-assembly listeners.
    /// </summary>
    internal event EventHandler TopMostVisibleNodeIndexChanged;

    #endregion

    /// <summary>
    /// Default row height, with NODE_HEIGHT_MINIMUM as the lower bound it is paired with. These are
    /// ints while the nodeHeight field is a float, so they widen implicitly when assigned.
    /// </summary>
    internal const int DEFAULT_NODE_HEIGHT = 19;
    internal const int NODE_HEIGHT_MINIMUM = 10;
    internal const int DEFAULT_NODEFIELDCORE_HEIGHT = 4;
    internal const int DEFAULT_NODEFIELDCORE_WIDTH = 4;
    /// <summary>
    /// Default per-level indent, stored later in the int field nodeIndent. The indicator size and
    /// text padding that follow are separate int constants alongside it.
    /// </summary>
    internal const int DEFAULT_NODE_INDENT = 18;
    internal const int DEFAULT_NODEINDICATOR_SIZE = 11;
    internal const int DEFAULT_NODEINDICATOR_TEXTPADDING = 5;
    /// <summary>
    /// Number of lines per wheel notch, held as a constant alongside the other defaults.
    /// </summary>
    internal const int DEFAULT_MOUSEWHEEL_LINES = 3;
    /// <summary>
    /// Width of the line drawn while dragging; draggingLineX and showDraggingLine hold its position
    /// and visibility.
    /// </summary>
    internal const int DRAGGINGLINE_WIDTH = 1;
    internal const int DEFAULT_VERTICALSCROLL_MARGIN_MINIMUM = 5;

    /// <summary>
    /// The four-argument FromArgb keeps the RGB of the system Control colour and sets alpha to 128,
    /// about half opacity (128 / 255 ≈ 0.50). This makes the grid line a translucent tint of the
    /// current theme colour.
    /// </summary>
    internal readonly Color defaultGridLineColor = Color.FromArgb(128, Color.FromKnownColor(KnownColor.Control));
    /// <summary>
    /// The three-argument FromArgb gives a fully opaque colour (alpha 255) for the drag region fill
    /// and border.
    /// </summary>
    internal readonly Color defaultMouseDragRegionBackColor = Color.FromArgb(198, 214, 239);
    internal readonly Color defaultMouseDragRegionBorderColor = Color.FromArgb(49, 106, 197);
    /// <summary>
    /// In FromArgb(a, r, g, b) the first value is alpha. Each state has a border and a Top/Bottom
    /// back colour pair, and the same RGB values recur between the selected-field and
    /// not-selected-field variants with different alphas. For a selected field the border uses 160
    /// and the back colours 128; for a not-selected field they use 96 and 80.
    /// </summary>
    internal readonly Color defaultActiveSelectedIndexSelectedFieldBorderColor = Color.FromArgb(160, 251, 112, 50);
    internal readonly Color defaultActiveSelectedIndexSelectedFieldBackColorTop = Color.FromArgb(128, 247, 198, 174);
    internal readonly Color defaultActiveSelectedIndexSelectedFieldBackColorBottom = Color.FromArgb(128, 241, 139, 87);
    internal readonly Color defaultActiveSelectedIndexNotSelectedFieldBorderColor = Color.FromArgb(96, 251, 112, 50);
    internal readonly Color defaultActiveSelectedIndexNotSelectedFieldBackColorTop = Color.FromArgb(80, 247, 198, 174);
    internal readonly Color defaultActiveSelectedIndexNotSelectedFieldBackColorBottom = Color.FromArgb(80, 241, 139, 87);
    internal readonly Color defaultActiveSelectedNodeSelectedFieldBorderColor = Color.FromArgb(160, 50, 189, 251);
    internal readonly Color defaultActiveSelectedNodeSelectedFieldBackColorTop = Color.FromArgb(128, 185, 227, 248);
    internal readonly Color defaultActiveSelectedNodeSelectedFieldBackColorBottom = Color.FromArgb(128, 76, 185, 240);
    internal readonly Color defaultActiveSelectedNodeNotSelectedFieldBorderColor = Color.FromArgb(96, 50, 189, 251);
    internal readonly Color defaultActiveSelectedNodeNotSelectedFieldBackColorTop = Color.FromArgb(80, 185, 227, 248);
    internal readonly Color defaultActiveSelectedNodeNotSelectedFieldBackColorBottom = Color.FromArgb(80, 76, 185, 240);
    /// <summary>
    /// The hot variants reuse the same RGB values at lower alphas: 80/64 for the hot field and
    /// 48/32 for the other fields of the hot row. At alpha 32 the colour covers about 13% (32 /
    /// 255), so these tints are fainter than the selection tints.
    /// </summary>
    internal readonly Color defaultHotIndexHotFieldBorderColor = Color.FromArgb(80, 251, 112, 50);
    internal readonly Color defaultHotIndexHotFieldBackColorTop = Color.FromArgb(64, 247, 198, 174);
    internal readonly Color defaultHotIndexHotFieldBackColorBottom = Color.FromArgb(64, 241, 139, 87);
    internal readonly Color defaultHotIndexNotHotFieldBorderColor = Color.FromArgb(48, 251, 112, 50);
    internal readonly Color defaultHotIndexNotHotFieldBackColorTop = Color.FromArgb(32, 247, 198, 174);
    internal readonly Color defaultHotIndexNotHotFieldBackColorBottom = Color.FromArgb(32, 241, 139, 87);
    internal readonly Color defaultHotNodeHotFieldBorderColor = Color.FromArgb(80, 50, 189, 251);
    internal readonly Color defaultHotNodeHotFieldBackColorTop = Color.FromArgb(64, 185, 227, 248);
    internal readonly Color defaultHotNodeHotFieldBackColorBottom = Color.FromArgb(64, 76, 185, 240);
    internal readonly Color defaultHotNodeNotHotFieldBorderColor = Color.FromArgb(48, 50, 189, 251);
    internal readonly Color defaultHotNodeNotHotFieldBackColorTop = Color.FromArgb(32, 185, 227, 248);
    internal readonly Color defaultHotNodeNotHotFieldBackColorBottom = Color.FromArgb(32, 76, 185, 240);
    /// <summary>
    /// The inactive set reuses the selection alpha scheme (160/128 and 96/80) but with grey RGB
    /// values in place of the coloured ones.
    /// </summary>
    internal readonly Color defaultInactiveSelectedNodeSelectedFieldBorderColor = Color.FromArgb(160, 150, 150, 150);
    internal readonly Color defaultInactiveSelectedNodeSelectedFieldBackColorTop = Color.FromArgb(128, 210, 210, 210);
    internal readonly Color defaultInactiveSelectedNodeSelectedFieldBackColorBottom = Color.FromArgb(128, 164, 164, 164);
    internal readonly Color defaultInactiveSelectedNodeNotSelectedFieldBorderColor = Color.FromArgb(96, 150, 150, 150);
    internal readonly Color defaultInactiveSelectedNodeNotSelectedFieldBackColorTop = Color.FromArgb(80, 210, 210, 210);
    internal readonly Color defaultInactiveSelectedNodeNotSelectedFieldBackColorBottom = Color.FromArgb(80, 164, 164, 164);

    /// <summary>
    /// Backing fields for the public colour properties and for border and grid settings.
    /// </summary>
    private Color borderColor;
    private Color gridLineColor;
    private Color nodeFieldControlBorder = Color.FromArgb(29, 82, 129);
    private Color nodeFieldControlCoreInactive = Color.FromKnownColor(KnownColor.InactiveBorder);
    private Color nodeFieldControlShaderTopLeft = Color.FromArgb(226, 226, 221);
    private Color nodeFieldControlShaderBottomRight = Color.FromArgb(255, 255, 255);
    private Color nodeFieldCoreShaderTopLeft = Color.FromArgb(169, 220, 166);
    private Color nodeFieldCoreShaderBottomRight = Color.FromArgb(19, 146, 16);
    private Color activeSelectedIndexNodeBackColor;
    private Color activeSelectedIndexNodeBorderColor;
    private Color activeSelectedIndexNodeSelectedFieldBackColor;
    private Color activeSelectedIndexNodeSelectedFieldBorderColor;
    private Color activeSelectedNodeBackColor;
    private Color activeSelectedNodeBorderColor;
    private Color activeSelectedNodeSelectedFieldBackColor;
    private Color activeSelectedNodeSelectedFieldBorderColor;
    private Color inactiveSelectedIndexNodeBackColor;
    private Color inactiveSelectedIndexNodeBorderColor;
    private Color inactiveSelectedIndexNodeSelectedFieldBackColor;
    private Color inactiveSelectedIndexNodeSelectedFieldBorderColor;
    private Color inactiveSelectedNodeBackColor;
    private Color inactiveSelectedNodeBorderColor;
    private Color inactiveSelectedNodeSelectedFieldBackColor;
    private Color inactiveSelectedNodeSelectedFieldBorderColor;
    /// <summary>
    /// GDI+ resources held for the lifetime of the control; Dispose releases each one and sets it
    /// to null.
    /// </summary>
    private GraphicsPath mpathCheck;
    private GraphicsPath mpathCore;
    private LinearGradientBrush fieldControlContentLinearGradientBrush;
    private LinearGradientBrush fieldControlCoreLinearGradientBrush;
    /// <summary>
    /// A Graphics object kept in a field and disposed in Dispose.
    /// </summary>
    private Graphics graphics;
    private Pen fieldControlBorderPen;
    private Pen fieldControlBorderInactivePen;
    private BorderStyle borderStyle;
    /// <summary>
    /// Editor controls for node fields; Dispose releases them when disposing is true.
    /// </summary>
    private ComboBox nodeFieldComboBox;
    /// <summary>
    /// -1 is the ComboBox convention for "no item selected", so the stored previous index starts
    /// with nothing selected.
    /// </summary>
    private int previousNodeFieldComboBoxSelectedIndex = -1;
    private object previousNodeFieldComboBoxTag;
    private Button nodeFieldButton;
    private DateTimePicker nodeFieldDTPicker;
    private GridTextBox nodeFieldGridTextBox;
    private GridHeader gridHeader;
    private ImageList imageList;
    /// <summary>
    /// Node references that track mouse, selection and scroll position. DisposeNodes clears every
    /// one of them before disposing the collections.
    /// </summary>
    private Node mouseDownNode;
    private Node multiSelectedFirstNode;
    private Node selectedNode;
    private Node previouslySelectedNode;
    private Node topMostVisibleNode;
    private NodeField selectedNodeField;
    /// <summary>
    /// nodes and footerNodes are NodeCollection instances; nodesAll, selectedNodes and visibleNodes
    /// are ReadOnlyNodeCollection instances. DisposeNodes disposes each of them.
    /// </summary>
    private NodeCollection nodes;
    private NodeCollection footerNodes;
    private ReadOnlyNodeCollection nodesAll;
    private ReadOnlyNodeCollection selectedNodes;
    private ReadOnlyNodeCollection visibleNodes;
    private NodeFilter nodeFilter;
    /// <summary>
    /// Fully qualified so the name resolves to the Windows Forms timer, whose Tick runs on the UI
    /// thread.
    /// </summary>
    private System.Windows.Forms.Timer verticalScrollTimer;
    private string filter = string.Empty;
    private string pathSeperator = "/";
    /// <summary>
    /// State flags for focus, keyboard modifiers, mouse, loading and display options.
    /// </summary>
    private bool active;
    private bool agencyLoad;
    private bool batchLoad;
    private bool cleaningNode;
    private bool clickEdit;
    private bool controlKeyPressed;
    private bool focused;
    private bool fullRowSelect;
    private bool showDraggingLine;
    private bool hideSelection;
    private bool mouseDown;
    private bool mouseDownInNodeRegion;
    private bool multiSelect;
    private bool nodeFieldTextBoxMultiline;
    private bool nodeFieldControlIsVisible;
    private bool verticalScrollDown;
    private bool shiftKeyPressed;
    private bool showFooter;
    private bool showGridLine;
    /// <summary>
    /// Coordinates recorded on mouse down and mouse move.
    /// </summary>
    private int mouseDownNodeOffset;
    private int mouseDownX;
    private int mouseDownY;
    private int mouseMoveX;
    private int mouseMoveY;
    /// <summary>
    /// Float row height; it is set from the int constants above.
    /// </summary>
    private float nodeHeight;
    private int nodeIndent;
    private int parentNodeIndexforAddingChildNode;
    private int draggingLineX;
    private int selectedColumnHeaderFieldIndex;
    private int selectedColumnHeaderIndex;
    private int selectedNodeOffset;
    private int selectedNodeOffsetPrevious;
    private int selectedNodeSpanIndex;
    private NodeSpanType selectedNodeSpanType;
    private int topMostVisibleNodeIndex;
    private int visibleNodeCount;
    private int visibleNodeCountAll;
    private int filterValidatedNodeCount;
    /// <summary>
    /// Hot-tracking state, held in the same shape as the selected-node offset and column fields.
    /// </summary>
    private Node hotNode;
    private NodeSpanType hotNodeSpanType;
    private int hotNodeOffset;
    private int hotNodeOffsetPrevious;
    private int hotColumnHeaderFieldIndex;
    private int hotColumnHeaderIndex;
    /// <summary>
    /// Renderer object stored for theme-aware drawing.
    /// </summary>
    private VisualStyleRenderer visualStyleRenderer;
    /// <summary>
    /// Container that collects components; Dispose releases it near the end of teardown.
    /// </summary>
    private System.ComponentModel.Container components;

    /// <summary>
    /// Initialize an instance of a View.
    /// </summary>
    public View() {
      // The container is created first so it exists before view setup runs. Passing false keeps
      // node field controls enabled.
      InitializeComponent();
      InitializeView(false);
    }
    /// <summary>
    /// Initialize an instance of a View.
    /// </summary>
    /// <param name="disableNodeFieldControl">Specifies whether the Field controls are not available on the Nodes</param>
    public View(bool disableNodeFieldControl) {
      // Same order as the default constructor, with the caller choosing whether field controls are
      // disabled.
      InitializeComponent();
      InitializeView(disableNodeFieldControl);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // From a finalizer only the base releases its handle: the child controls below belong to the UI thread.
      if (!disposing) { base.Dispose(disposing); return; }
      // Each resource is disposed only when non-null, and most are then set to null, so a later
      // Dispose call skips them.
      if (imageList != null) { imageList.Dispose(); imageList = null; }
      if (graphics != null) { graphics.Dispose(); graphics = null; }
      if (nodeFieldComboBox != null) { nodeFieldComboBox.Dispose(); }
      // Drops the stored tag reference so the view no longer holds that object.
      previousNodeFieldComboBoxTag = null;
      if (nodeFieldDTPicker != null) { nodeFieldDTPicker.Dispose(); }
      if (nodeFieldGridTextBox != null) { nodeFieldGridTextBox.Dispose(); }
      if (gridHeader != null) { gridHeader.Dispose(); }
      // Node teardown runs after the editor controls and header are released and before the filter
      // and drawing resources.
      DisposeNodes();
      if (nodeFilter != null) { nodeFilter.Dispose(); nodeFilter = null; }
      if (mpathCheck != null) { mpathCheck.Dispose(); mpathCheck = null; }
      if (mpathCore != null) { mpathCore.Dispose(); mpathCore = null; }
      if (fieldControlContentLinearGradientBrush != null) {
        fieldControlContentLinearGradientBrush.Dispose(); fieldControlContentLinearGradientBrush = null;
      }
      if (fieldControlCoreLinearGradientBrush != null) {
        fieldControlCoreLinearGradientBrush.Dispose(); fieldControlCoreLinearGradientBrush = null;
      }
      if (fieldControlBorderPen != null) { fieldControlBorderPen.Dispose(); fieldControlBorderPen = null; }
      if (fieldControlBorderInactivePen != null) { fieldControlBorderInactivePen.Dispose(); fieldControlBorderInactivePen = null; }
      if (verticalScrollTimer != null) { verticalScrollTimer.Dispose(); verticalScrollTimer = null; }
      // Removing with a new delegate instance works because delegate equality compares target and
      // method. The handler added earlier is therefore found and detached.
      ArrowKeyPressed -= new KeyEventHandler(View_ArrowKeyPressed);
      this.DoubleClick -= new EventHandler(View_DoubleClick);
      this.GotFocus -= new EventHandler(View_FocusChanged);
      this.LostFocus -= new EventHandler(View_FocusChanged);
      this.KeyDown -= new KeyEventHandler(View_KeyDown);
      this.KeyUp -= new KeyEventHandler(View_KeyUp);
      this.MouseDown -= new MouseEventHandler(View_MouseDown);
      this.MouseMove -= new MouseEventHandler(View_MouseMove);
      this.MouseUp -= new MouseEventHandler(View_MouseUp);
      this.MouseWheel -= new MouseEventHandler(View_MouseWheel);
      this.Paint -= new PaintEventHandler(View_Paint);
      this.Resize -= new EventHandler(View_Resize);
      // The container disposes the components it holds.
      if (disposing && components != null) { components.Dispose(); }
      // The base class is released last, after all of the view's own resources and handlers.
      base.Dispose(disposing);
    }

    /// <summary>
    /// Clears node references and disposes the node collections, footer first, then selected,
    /// visible and main, then all nodes.
    /// </summary>
    private void DisposeNodes() {
      // References are nulled first so no field still points at a node once it is disposed.
      mouseDownNode = null; multiSelectedFirstNode = null; previouslySelectedNode = null; selectedNode = null;
      selectedNodeField = null; topMostVisibleNode = null;
      // Footer nodes are disposed one by one, then their collection.
      if (footerNodes != null) {
        foreach (Node node in footerNodes) { node.Dispose(); }
        footerNodes.Dispose(); footerNodes = null;
      }
      // Only the collection objects are disposed here; these two lines do not dispose their
      // elements.
      if (selectedNodes != null) { selectedNodes.Dispose(); selectedNodes = null; }
      if (visibleNodes != null) { visibleNodes.Dispose(); visibleNodes = null; }
      // The main collection is disposed without looping over its items. The loop over nodesAll
      // that follows disposes each node it contains.
      if (nodes != null) { nodes.Dispose(); nodes = null; }
      if (nodesAll != null) {
        foreach (Node node in nodesAll) { node.Dispose(); }
        nodesAll.Dispose(); nodesAll = null;
      }
    }
    /// <summary>
    /// Creates the container that Dispose later releases.
    /// </summary>
    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
    }

    #region -- Properties --
    [Browsable(false)]
    public bool Active {
      get { return active; }
      set {
        // Returning early on an unchanged value skips the repaint.
        if (this.active == value) { return; }
        else { active = value; }
        // Invalidate only marks the control for repainting; drawing happens on the next paint
        // message.
        this.Invalidate();
      }
    }

    /// <summary>
    /// Gets/sets the background Color for the Selected Node.
    /// </summary>
    public Color ActiveSelectedIndexNodeBackColor {
      get { return activeSelectedIndexNodeBackColor; }
      // Unlike Active, these colour setters invalidate on every assignment, even when the value is
      // the same.
      set { activeSelectedIndexNodeBackColor = value; this.Invalidate(); }
    }
    /// <summary>
    /// Gets/sets the border Color for the Selected Node.
    /// </summary>
    public Color ActiveSelectedIndexNodeBorderColor {
      get { return activeSelectedIndexNodeBorderColor; }
      set { activeSelectedIndexNodeBorderColor = value; this.Invalidate(); }
    }
    /// <summary>
    /// Gets/sets the background Color for the Selected NodeField of the Selected Node
    /// if the Control has input focus.
    /// </summary>
    public Color ActiveSelectedIndexNodeSelectedFieldBackColor {
      // Stores the colour in its own field, separate from the default colour fields declared
      // above.
      get { return activeSelectedIndexNodeSelectedFieldBackColor; }
      set { activeSelectedIndexNodeSelectedFieldBackColor = value; this.Invalidate(); }
    }

    /// <summary>
    /// Gets/sets the border Color for the Selected NodeField of the Selected Node
    /// if the Control has input focus.
    /// </summary>
    public Color ActiveSelectedIndexNodeSelectedFieldBorderColor {
      get { return activeSelectedIndexNodeSelectedFieldBorderColor; }
      set { activeSelectedIndexNodeSelectedFieldBorderColor = value; this.Invalidate(); }
    }
    /// <summary>
    /// Gets/sets the background Color for the Selected Node if the Control has input focus.
    /// </summary>
    public Color ActiveSelectedNodeBackColor {
      // Getter returns the stored field as is, with no fallback to another colour.
      get { return activeSelectedNodeBackColor; }
      set { activeSelectedNodeBackColor = value; this.Invalidate(); }
    }
    /// <summary>
    /// Gets/sets the border Color for the Selected Node if the Control has input focus.
    /// </summary>
    public Color ActiveSelectedNodeBorderColor {
      get { return activeSelectedNodeBorderColor; }
      set { activeSelectedNodeBorderColor = value; this.Invalidate(); }
    }
    /// <summary>
    /// Gets/sets the background Color for the Selected NodeField of the Selected Node.
    /// </summary>
    public Color ActiveSelectedNodeSelectedFieldBackColor {
      // Same store-then-invalidate pattern as the other colour properties.
      get { return activeSelectedNodeSelectedFieldBackColor; }
      set { activeSelectedNodeSelectedFieldBackColor = value; this.Invalidate(); }
    }
    /// <summary>
    /// Gets/sets the border Color for the Selected NodeField of the Selected Node.
    /// </summary>
    public Color ActiveSelectedNodeSelectedFieldBorderColor {
      get { return activeSelectedNodeSelectedFieldBorderColor; }
      // Assigning any colour, including Color.Empty, is accepted as given and triggers a repaint.
      set { activeSelectedNodeSelectedFieldBorderColor = value; this.Invalidate(); }
    }
    #endregion

  }
  #endregion
}
