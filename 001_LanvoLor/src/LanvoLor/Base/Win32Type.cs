/*
 * Collects Win32 P/Invoke declarations, constants, enums and interop structs for loading string
 * resources, reading display modes and DPI, controlling the foreground window, sending window
 * messages, switching keyboard layouts and rebooting. Apart from the shared dDpi field it holds no
 * state, so callers must follow each API's own order, such as enabling the shutdown privilege
 * before a shutdown call and releasing every DC taken with GetDC.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows;



namespace LanvoLor.Base
{
    public class Win32Type
    {
        //dpi
        public static double dDpi = 1.0;

        /// <summary>
        /// Several imports name the A entry point or leave CharSet at its ANSI default, so strings
        /// are converted to the system code page. Each non-zero handle from LoadLibrary should be
        /// freed once with FreeLibrary.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibraryA")]
        public static extern IntPtr LoadLibrary(string sLibName);

        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        public static extern int FreeLibrary(IntPtr hLib);

        /// <summary>
        /// bufSize counts characters and the StringBuilder needs at least that capacity; the result
        /// is the number of characters copied, or 0 when resID is not in the module.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "LoadStringA", CharSet = CharSet.Ansi)]
        public static extern int LoadString(IntPtr hLib, uint resID, StringBuilder buf, int bufSize);

        /// <summary>
        /// With the ANSI default this binds EnumDisplaySettingsA, matching DEVMODE's 32-character
        /// ByValTStr strings; dmSize must hold the struct size before the call. iModeNum takes a
        /// GraphicsModeNums value, or 0, 1, 2 and so on to walk the modes until false.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "EnumDisplaySettings")]
        public static extern bool EnumDisplaySettings(string lpszDeviceName, int iModeNum, ref DEVMODE lpDevMode);


        public enum GraphicsModeNums : int
        {
            ENUM_CURRENT_SETTINGS = -1,
            ENUM_REGISTRY_SETTINGS = -2
        };

        [DllImport("user32.dll", EntryPoint = "LockSetForegroundWindow")]
        public static extern int LockSetForegroundWindow(uint uLockCode);

        [DllImport("user32.dll", EntryPoint = "AllowSetForegroundWindow")]
        public static extern int AllowSetForegroundWindow(uint dwProcessId);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern int SetForegroundWindow(IntPtr hWnd);

        public enum ForegroundWindowLockCode : int
        {
            ENUM_LSFW_LOCK = 1, ///< Code to lock
            ENUM_LSFW_UNLOCK = 2 ///< Code to unlock
        }

        //[user32.dll]
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendCopyDataMessage(IntPtr hWnd, int Msg, int wParam, ref CopyDataStruct lParam);

        /// <summary>
        /// SendMessage blocks until the target window has handled the message, while PostMessage
        /// only queues it; WM_COPYDATA goes through the blocking SendCopyDataMessage because lpData
        /// is only valid during the call.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("User32.dll", EntryPoint = "PostMessage")]
        public static extern int PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("User32.dll", EntryPoint = "LoadKeyboardLayout", CharSet = CharSet.Ansi)]
        public static extern IntPtr LoadKeyboardLayout(string LayoutName, int Flags);

        [DllImport("User32.dll", EntryPoint = "UnloadKeyboardLayout")]
        public static extern bool UnloadKeyboardLayout(IntPtr hkl);

        /// <summary>
        /// SC_RESTORE is not a message but a wParam for WM_SYSCOMMAND, and the two WM_USER-based
        /// values are private messages whose meaning sender and receiving window must agree on.
        /// </summary>
        public enum EnumMessage : int
        {
            Enum_WM_COPYDATA = 0x004A,         // WM_COPYDATA = 0x004A,
            Enum_WM_SYSCOMMAND = 0x0112,        // WM_SYSCOMMAND = 0x0112,
            Enum_SC_RESTORE = 0xF120,  // SC_RESTORE = 0xF120,
            Enum_WM_INPUTLANGCHANGE = 0x0051,    // WM_INPUTLANGCHANGE = 0x0051,
            Enum_WM_DISPLAYCHANGE = 0x007E,      // WM_DISPLAYCHANGE = 0x007E,
            Enum_WM_SETTINGCHANGE = 0x001A,              // 设置改变 0x001A
            Enum_WINDOWSCHANGE = 0x0400 + 1,       // 窗口更改 (WM_USER + 1)
            Enum_WINDOWS_TOPMOST = 0x0400 + 2,           // 窗口最上层 (WM_USER + 2)
        };

        /// <summary>
        /// cbData tells the receiver how many bytes to read from lpData, which as an unannotated
        /// string field is marshalled as an ANSI string.
        /// </summary>
        public struct CopyDataStruct      // 用于 WM_COPYDATA 消息传递的数据结构
        {
            public IntPtr dwData;
            public int cbData;
            public string lpData;
        };

        //POINT Structure
        public struct POINT
        {
            public int X;
            public int Y;

            public POINT(int x, int y)
            {
                X = x;
                Y = y;
            }

            /// <summary>
            /// Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 becomes 2
            /// and 3.5 becomes 4; a coordinate outside the int range throws OverflowException.
            /// </summary>
            public POINT(Point pt)
            {
                X = Convert.ToInt32(pt.X);
                Y = Convert.ToInt32(pt.Y);
            }
        }

        //面积
        public struct AREA
        {
            public double Width;
            public double Height;

            public AREA(double width, double height)
            {
                Width = width;
                Height = height;
            }

            public AREA(Size size)
            {
                Width = size.Width;
                Height = size.Height;
            }
        }

        //  Display Mode
        [StructLayout(LayoutKind.Sequential)]
        public struct DEVMODE
        {
            private const int CCHDEVICENAME = 32;
            private const int CCHFORMNAME = 32;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
            public string dmDeviceName;//设备名称
            public Int16 dmSpecVersion;
            public Int16 dmDriverVersion;
            public Int16 dmSize;
            public Int16 dmDriverExtra;
            public Int32 dmFields;      /* Specifies which fields in this structure are set.  */
            /// <summary>
            /// dmPositionX through dmDisplayFixedOutput fill the 16 bytes the native structure
            /// shares between printer and display fields; only the display form is declared, and
            /// ScreenOrientation takes the four bytes of the native orientation value.
            /// </summary>
            public Int32 dmPositionX;   /* Posistion of this display on the virtual desktop.	*/
            public Int32 dmPositionY;   /* Posistion of this display on the virtual desktop.	*/
            public ScreenOrientation dmDisplayOrientation; //屏幕方向
            public Int32 dmDisplayFixedOutput;
            public Int16 dmColor;
            public Int16 dmDuplex;
            public Int16 dmYResolution;
            public Int16 dmTTOption;
            public Int16 dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHFORMNAME)]
            public string dmFormName;
            public Int16 dmLogPixels;
            public Int32 dmBitsPerPel;   //记录了色深
            public Int32 dmPelsWidth; //记录了屏幕宽度
            public Int32 dmPelsHeight; //记录了屏幕高度
            public Int32 dmDisplayFlags;
            public Int32 dmDisplayFrequency; //记录了屏幕显示频率
            public Int32 dmICMMethod; /* Specifies which method to use for ICM */
            public Int32 dmICMIntent; /* Specifies which intent to use for ICM */
            public Int32 dmMediaType; /* Specifies media to print on		 */
            public Int32 dmDitherType;/* dithering method to use */
            public Int32 dmReserved1; /* unused						 */
            public Int32 dmReserved2; /* unused						 */
            public Int32 dmPanningWidth;
            public Int32 dmPanningHeight;
        }

        /// <summary>
        /// The reason combines SHTDN_REASON constants with bitwise OR, e.g. MAJOR_APPLICATION |
        /// MINOR_MAINTENANCE | FLAG_PLANNED = 0x80040001; the call fails unless the shutdown
        /// privilege is enabled.
        /// </summary>
        [DllImport("Advapi32.dll", EntryPoint = "InitiateSystemShutdownEx")]
        public static extern bool InitiateSystemShutdownEx(string machineName,
            string szMessage,
            uint iTimeOut,
            int bForceAppsClosed,
            int bRebootAfterShutdown,
            uint dwReason
           );

        public const Int32 LOGPIXELSX = 88;

        /// <summary>
        /// Enabling the shutdown privilege takes OpenProcessToken on GetCurrentProcess with
        /// TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY (0x28), LookupPrivilegeValue for SE_SHUTDOWN_NAME,
        /// then AdjustTokenPrivileges with SE_PRIVILEGE_ENABLED.
        /// </summary>
        public const int SE_PRIVILEGE_ENABLED = 0x00000002;
        public const int TOKEN_QUERY = 0x00000008;
        public const int TOKEN_ADJUST_PRIVILEGES = 0x00000020;
        public const String SE_SHUTDOWN_NAME = "SeShutdownPrivilege";
        public const uint EWX_REBOOT = 0x00000002;
        public const uint SHTDN_REASON_MAJOR_APPLICATION = 0x00040000;
        public const uint SHTDN_REASON_MINOR_MAINTENANCE = 0x00000001;
        public const uint SHTDN_REASON_FLAG_PLANNED = 0x80000000;

        [DllImport("kernel32.dll", ExactSpelling = true)]
        public static extern IntPtr GetCurrentProcess();

        [DllImport("advapi32.dll", SetLastError = true, ExactSpelling = true)]
        public static extern int OpenProcessToken(IntPtr processHandle, int desiredAccess, ref IntPtr tokenHandle);

        /// <summary>
        /// Pack = 1 puts the 8-byte Luid at offset 4, matching the native 16-byte layout for one
        /// privilege; default packing would move it to offset 8. PrivilegeCount must be 1, since
        /// one entry fits.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TOKEN_PRIVILEGES
        {
            public int PrivilegeCount;
            public long Luid;
            public int Attributes;
        }

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Ansi)]
        public static extern int LookupPrivilegeValue(string systemName, string name, ref Int64 luid);

        [DllImport("advapi32.dll", SetLastError = true, ExactSpelling = true)]
        public static extern int AdjustTokenPrivileges(IntPtr tokenHandle, int disableAllPrivileges, ref TOKEN_PRIVILEGES newState, int bufferLength, IntPtr previousState, IntPtr returnLength);

        [DllImport("user32.dll", SetLastError = true, ExactSpelling = true)]
        public static extern int ExitWindowsEx(uint flags, uint reasons);

        [DllImport("user32.dll", EntryPoint = "MonitorFromPoint")]
        public static extern IntPtr MonitorFromPoint(POINT pt, MonitorToPoint dwFlags);

        public enum MonitorToPoint
        {
            MONITOR_DEFAULTTONULL = 0,
            MONITOR_DEFAULTTOPRIMARY = 1,
            MONITOR_DEFAULTTONEAREST = 2
        }

        /// <summary>
        /// Unnumbered members count up from ENUM_SUCCESS, so the values run 0 through 6.
        /// </summary>
        public enum ErrorCodeForPwdChk : int
        {
            ENUM_SUCCESS = 0,               ///< 成功
            ENUM_NEED_VERIFY,              ///< 需要验证
            ENUM_USER_MODE,                   ///< 非Root用户
            ENUM_VERIFY_ERROR,             ///< 密码校验错误
            ENUM_DRIVER_ERROR,             ///< 驱动错误
            ENUM_CHECK_ERROR,              ///< 校验错误
            ENUM_PARAMTER_ERROR,           ///< 参数错误
        }

        /// <summary>
        /// GetDC(IntPtr.Zero) gives the screen DC, which must be returned with ReleaseDC;
        /// GetDeviceCaps with LOGPIXELSX then yields horizontal DPI, e.g. 144, which is 144 / 96 =
        /// 1.5 times the 96 baseline.
        /// </summary>
        [DllImport("user32", EntryPoint = "GetDC")]
        public static extern IntPtr GetDC(IntPtr ptr);

        [DllImport("user32", EntryPoint = "ReleaseDC")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        //win7系统下，能使窗口内容显示正常
        [DllImport("user32.dll", EntryPoint = "SetProcessDPIAware")]
        public static extern bool SetProcessDPIAware();

        [DllImport("Gdi32.dll", EntryPoint = "GetDeviceCaps")]
        public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
    }
}
