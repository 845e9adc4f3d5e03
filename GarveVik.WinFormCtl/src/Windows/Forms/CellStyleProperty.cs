/*
 * Bit flags for cell style parts; None is zero, meaning no part is set.
 */
using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    [Flags()]
    public enum CellStyleProperty
    {
        Border = 1, Format = 2, None = 0, Range = 4,
    }
}
