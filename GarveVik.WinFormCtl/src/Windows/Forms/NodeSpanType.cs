/*
 * Part of the grid a node span belongs to; Unknown otherwise.
 */
using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum NodeSpanType
    {
        ExpandCollapse, Footer, Index, DynamicList, FixedList, Tree, Unknown
    }
}
