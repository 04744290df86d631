/*
 * Win32 imports from user32 that test whether a window is minimized, show it with a given show
 * command without waiting, and bring it to the foreground.
 */
using System;
using System.Runtime.InteropServices;

namespace zalvador.Util
{
    internal static class WinApi
    {
        [DllImport("user32.dll")]
        public static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
