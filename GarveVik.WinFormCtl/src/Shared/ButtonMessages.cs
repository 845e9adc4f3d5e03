/*
 * Win32 button message codes, 0xF0 through 0xF7, for the wMsg argument of Platform.SendMessage;
 * None (0) is not a button message.
 */
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Shared
{
    public enum ButtonMessages
    {
        None = 0,
        GetCheck = 0X00F0,
        SetCheck = 0X00F1,
        GetState = 0X00F2,
        SetState = 0X00F3,
        SetStyle = 0X00F4,
        Click = 0X00F5,
        GetImage = 0X00F6,
        SetImage = 0X00F7,
    }
}
