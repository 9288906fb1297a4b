using System;
using System.Runtime.InteropServices;
using LanvoLor.Base;

namespace TSleepInfo
{
    /// <summary>
    /// The Win32 calls of TSleepInfo: those of LanvoLor's Win32Type (DEVMODE, EnumDisplaySettings,
    /// POINT, ...) plus the few that Win32Type lacks.
    /// </summary>
    public class Win32 : Win32Type
    {
        public const uint WM_SETTINGCHANGE = 0x001A;
        public const uint WM_DISPLAYCHANGE = 0x007E;
        public const uint WM_SYSCOMMAND = 0x0112;

        [DllImport("User32.dll", EntryPoint = "PostMessage")]
        public static extern int PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("User32.dll", EntryPoint = "PostMessage")]
        public static extern int PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Turns a point in the client area of hWnd into screen coordinates, in place.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ClientToScreen")]
        public static extern bool ClientToScreen(IntPtr hWnd, ref POINT lpPoint);

        [DllImport("user32.dll", EntryPoint = "MoveWindow")]
        public static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);
    }
}
