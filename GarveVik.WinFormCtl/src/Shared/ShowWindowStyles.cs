/*
 * Win32 ShowWindow command values; Normal, Maximized and Max are aliases, and Max equals
 * ForceMinimize (11), the highest value.
 */
using System.Windows.Forms;


namespace GarveVik.WinFormCtl.Shared
{
    public enum ShowWindowStyles
    {
        Hide = 0,
        ShowNormal = 1,
        Normal = 1,
        ShowMinimized = 2,
        ShowMaximized = 3,
        Maximized = 3,
        ShowNoActivate = 4,
        Show = 5,
        Minimize = 6,
        ShowWinNoActive = 7,
        ShowNA = 8,
        //还原 
        Restore = 9,
        ShowDefault = 10,
        ForceMinimize = 11,
        Max = 11,
    }
}
