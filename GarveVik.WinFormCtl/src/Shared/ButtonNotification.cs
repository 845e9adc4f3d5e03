/*
 * Win32 button notification codes; Pushed, Unpushed and DoubleClick share the values of Hilight,
 * Unhilight and DoubleClicked, so a switch can use only one name of each pair.
 */
using System.Windows.Forms;

namespace GarveVik.WinFormCtl.Shared
{
    public enum ButtonNotification
    {
        Clicked = 0,
        Paint = 1,
        Hilight = 2,
        Unhilight = 3,
        Disable = 4,
        DoubleClicked = 5,
        Pushed = Hilight,
        Unpushed = Unhilight,
        DoubleClick = DoubleClicked,
        SetFocus = 6,
        KillFocus = 7,
    }
}
