/*
 * Flag values for the dwFlags argument of Platform.AnimateWindow, matching the Win32 AW_
 * constants; combine them with bitwise OR, e.g. Slide | HorizontalPositive gives 0x00040001.
 */
using System;
using System.Windows.Forms;


namespace GarveVik.WinFormCtl.Shared
{
    [FlagsAttribute]
    public enum AnimateWindowStyles
    {
        None =0,
        HorizontalPositive = 0X00000001,
        HorizontalNegative = 0X00000002,
        VerticalPositive = 0X00000004,
        VerticalNegative = 0X00000008,
        Center = 0X00000010,
        Hide = 0X00010000,
        Activate = 0X00020000,
        Slide = 0X00040000,
        Blend = 0X00080000,
    }
}
