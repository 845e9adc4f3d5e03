/*
 * Bit flags naming column header field properties, combinable into one value.
 */
using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    [Flags()]
    public enum ColumnHeaderFieldProperty
    {
        /// <summary>
        /// Member values, not list order, set the bits; DataType is 0x0020 and every member is a
        /// distinct single bit.
        /// </summary>
        None = 0x0000, AllowSort = 0x0001, AutoSize = 0x0002, BindedControlType = 0x0004, DataType = 0x0020,
        CaptionHorizontalAlignment = 0x0008, Collectible = 0x0010, FormatType = 0x0040, Hide = 0x0080, Key = 0x0100, 
        MaxLength = 0x0200, Multiline = 0x0400, ReadOnly = 0x0800, Text = 0x1000, TextHorizontalAlignment = 0x2000,
        Width = 0x4000,
    }
}
