/*
 * Bit flags naming cell properties; several can be combined into one value.
 */
using System;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    [Flags]
    public enum CellProperty
    {
        /// <summary>
        /// None is 16, not zero, so it is a bit of its own rather than an empty set.
        /// </summary>
        BindedControlType = 1, BindingCaption = 2, BindingCaptionWidthPercentage = 4,Type = 8, None = 16, Range = 32,
        ShowZero = 64, TabStop = 128, TabIndex = 256, Tag = 512, Text = 1024, TextMaxLength = 4096, BindedControlComboBoxStyle = 2048,
        FillUpVacanciesByZero = 8192, ScaleFontToFit = 16384, Unknown = 65536,
    }
}
