/*
 * Contract of a grid holding tree-shaped nodes. Nodes are made by NewNode, placed under a parent
 * id by AddNode, found by id through FindNode, and scrolled into view by EnsureVisible. Column
 * headers and header fields come from read-only properties.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
    public interface IGrid
    {
        void AddNode(Node node, int parentID);
        void Clear();
        void EnsureVisible(Node node);
        Node FindNode(int id);
        Node NewNode();

        ColumnHeaderFieldCollection IndexColumnHeaderFields { get; }
        ColumnHeaderFieldCollection TreeColumnHeaderFields { get; }
        ColumnHeaderCollection FixedColumnHeaders { get; }
        ColumnHeaderCollection DynamicColumnHeaders { get; }
        NodeCollection Nodes { get; }
        /// <summary>
        /// NodesAll and SelectedNodes have read-only collection types, unlike Nodes and
        /// FooterNodes.
        /// </summary>
        ReadOnlyNodeCollection NodesAll { get; }
        NodeCollection FooterNodes { get; }
        ReadOnlyNodeCollection SelectedNodes { get; }
    }
}
