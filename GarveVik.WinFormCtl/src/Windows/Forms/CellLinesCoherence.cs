/*
 * Describes the lines of a group of cells: whether a line exists, an indeterminate flag, and the
 * dash style, width and color.
 */
using System.Drawing;
using GarveVik.WinFormCtl.Shared;
using System.Drawing.Drawing2D;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    struct CellLinesCoherence
    {
        internal bool HasLine;
        internal bool LineIndeterminate;
        internal DashStyle LineDashStyle;
        internal float LineWidth;
        internal Color LineColor;
    }
}
