using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
  /// <summary>
  /// The event arguments marshalled during Tree View events.
  /// </summary>
  public class ViewEventArgs : EventArgs
  {
    /// <summary>
    /// Internal fields, so that code inside this assembly can fill in values after construction.
    /// The public properties are read-only.
    /// </summary>
    internal Node nodeInsertBefore;
    internal Node node;
    internal Node previouslySelectedNode;
    internal NodeField nodeField;
    internal NodeField previouslySelectedNodeField;
    internal int nodeFieldIndex;
    /// <summary>
    /// No constructor sets this; it keeps its default unless assembly code assigns it.
    /// </summary>
    internal NodeSpanType nodeSpanType;

    /// <summary>
    /// Constructs the object with default parameters.
    /// </summary>
    public ViewEventArgs()
    {
    }

    /// <summary>
    /// Initializes a node.
    /// </summary>
    public ViewEventArgs(Node node)
    {
      this.node = node;
    }

    /// <summary>
    /// Initializes a node and field relationship.
    /// </summary>
    public ViewEventArgs(Node node, NodeField field, int index)
    {
      this.node = node;
      nodeField = field;
      nodeFieldIndex = index;
    }

    /// <summary>
    /// Initializes a node and field relationship.
    /// </summary>
    public ViewEventArgs(Node node, NodeField field, NodeField fieldPrevious)
    {
      this.node = node;
      nodeField = field;
      previouslySelectedNodeField = fieldPrevious;
    }

    /// <summary>
    /// Initializes a node and a node insertion point.
    /// </summary>
    public ViewEventArgs(Node node, Node nodeInsertBefore)
    {
      this.node = node;
      this.nodeInsertBefore = nodeInsertBefore;
    }

    /// <summary>
    /// The node for which the event was raised.
    /// </summary>
    public Node Node
    {
      get { return node; }
    }

    /// <summary>
    /// The field for which the event was raised.
    /// </summary>
    public NodeField NodeField
    {
      get { return nodeField; }
    }

    /// <summary>
    /// The index of the field for which the event was raised.
    /// </summary>
    public int NodeFieldIndex
    {
      get { return nodeFieldIndex; }
    }

    /// <summary>
    /// Used for insertion before operations.
    /// </summary>
    public Node NodeInsertBefore
    {
      get { return nodeInsertBefore; }
    }

    /// <summary>
    /// Updated on property changed events.
    /// </summary>
    public NodeSpanType NodeSpanType
    {
      get { return nodeSpanType; }
    }

    /// <summary>
    /// The PreviouslySelectedNode if one existed.
    /// </summary>
    public Node PreviouslySelectedNode
    {
      get { return previouslySelectedNode; }
    }

    /// <summary>
    /// The PreviouslySelectedNodeField if one existed.
    /// </summary>
    public NodeField PreviouslySelectedNodeField
    {
      get { return previouslySelectedNodeField; }
    }
  }
}
