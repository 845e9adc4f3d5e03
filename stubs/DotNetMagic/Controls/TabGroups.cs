// Stand-in for DotNetMagic's tab groups (Agile.WinForm.DotNetMagic.Controls.TabGroupBase, TabGroupLeaf, TabGroupSequence).
using System.Windows.Forms;

namespace Agile.WinForm.DotNetMagic.Controls
{
    /// <summary>A group of a TabbedGroups.</summary>
    public abstract class TabGroupBase
    {
        private readonly TabbedGroups tabbedGroups;

        protected TabGroupBase(TabbedGroups tabbedGroups)
        {
            this.tabbedGroups = tabbedGroups;
        }

        /// <summary>The TabbedGroups the group belongs to.</summary>
        public TabbedGroups TabbedGroups
        {
            get { return tabbedGroups; }
        }

        /// <summary>The control that shows the group (for a leaf its TabControl).</summary>
        public abstract Control GroupControl { get; }
    }

    /// <summary>A leaf: one TabControl with its pages.</summary>
    public class TabGroupLeaf : TabGroupBase
    {
        private readonly TabControl tabControl;

        internal TabGroupLeaf(TabbedGroups tabbedGroups, TabControl tabControl)
            : base(tabbedGroups)
        {
            this.tabControl = tabControl;
        }

        public override Control GroupControl
        {
            get { return tabControl; }
        }

        public TabControl.TabPageCollection TabPages
        {
            get { return tabControl.TabPages; }
        }
    }

    /// <summary>A sequence of groups; here the root sequence holds the one leaf.</summary>
    public class TabGroupSequence : TabGroupBase
    {
        private readonly TabGroupBase[] groups;

        internal TabGroupSequence(TabbedGroups tabbedGroups, params TabGroupBase[] groups)
            : base(tabbedGroups)
        {
            this.groups = groups;
        }

        public TabGroupBase this[int index]
        {
            get { return groups[index]; }
        }

        public override Control GroupControl
        {
            get { return TabbedGroups; }
        }
    }
}
