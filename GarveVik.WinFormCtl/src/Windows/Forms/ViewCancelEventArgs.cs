/*
 * Event arguments that carry a node, a field, the field's index and old and new tag values;
 * handlers can set the inherited Cancel flag.
 */
namespace GarveVik.WinFormCtl.Windows.Forms
{
	public class ViewCancelEventArgs : System.ComponentModel.CancelEventArgs
	{
		internal Node node = null;
		internal NodeField nodeField = null;
		/// <summary>
		/// -1 marks that no field index was given.
		/// </summary>
		internal int nodeFieldIndex = -1;
		/// <summary>
		/// No constructor sets the tag values; they are assigned within the assembly.
		/// </summary>
		internal object tag = null;
		internal object tagNew = null;

		public ViewCancelEventArgs()
		{
		}

		public ViewCancelEventArgs(Node node)
		{
			this.node = node;
		}
		
		public ViewCancelEventArgs(Node node, NodeField field, int index)
		{
			this.node = node;
			this.nodeField = field;
			this.nodeFieldIndex = index;
		}

		public Node Node
		{
			get {return node;}
		}

		public int NodeFieldIndex
		{
			get {return nodeFieldIndex;}
		}

		public object NodeFieldTag
		{
			get {return tag;}
		}
		public object NodeFieldTagNew
		{
			get {return tagNew;}
		}
	}
}
