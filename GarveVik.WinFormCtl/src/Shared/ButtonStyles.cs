/*
 * Win32 button style values; this enum is not marked as flags, so several of its members are not
 * single bits.
 */
using System.Windows.Forms;
using System.Drawing;

namespace GarveVik.WinFormCtl.Shared
{
    public enum ButtonStyles
    {
        /// <summary>
        /// The low four bits hold a button type number rather than flags, so compare (style &amp;
        /// 0xF) with one of these values.
        /// </summary>
        PushButton, DefPushButton, CheckBox, AutoCheckBox, RadioButton, ThreeState, AutoThreeState, GroupBox, UserButton, AutoRadioButton, OwnerDraw = 0xB,
        LeftText = 0x20,
        RightButton = LeftText,
        Text = 0,
        Icon = 0x40,
        Bitmap = 0x80,
        Left = 0x100,
        Right = 0x200,
        /// <summary>
        /// Center (0x300) is Left | Right, so test horizontal alignment by masking with 0x300.
        /// </summary>
        Center = 0x300,
        Top = 0x400,
        Bottom = 0x800,
        VerticalCenter = 0xc00,
        PushLike = 0x1000,
        MultiLine = 0x2000,
        Notify = 0x4000,
        Flat = 0x8000,
    }
}
