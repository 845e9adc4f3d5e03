/*
 * P/Invoke declarations for three User32 functions that act on a window through its handle.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace GarveVik.WinFormCtl.Shared
{
    public static class Platform
    {
        /// <summary>
        /// dwTime is the animation length in milliseconds; dwFlags takes AnimateWindowStyles values
        /// cast to int.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern bool AnimateWindow(IntPtr hWnd, int dwTime, int dwFlags);

        [DllImport("User32.dll")]
        public static extern bool SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// nCmdShow takes a ShowWindowStyles value cast to int.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern int ShowWindow(System.IntPtr hwnd, int nCmdShow);
    }
}
