/*
 * Grid area a column header is in; Unknown (0) when not set.
 */
using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    public enum ColumnHeaderZone
    {
        Unknown, Index, Tree, Fixed, Dynamic,
    }
}
