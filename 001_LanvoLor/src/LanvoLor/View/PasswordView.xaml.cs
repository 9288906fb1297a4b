/*
 * Shows a modal password dialog that sets App.IsUserMode: it stays true with no password or a
 * failed check, and becomes false only after PasswordAccess accepts the password. While the dialog
 * is open it holds the input language on en-US. The constructor loads that layout if it is
 * missing, key handling and the window hook switch back to it whenever the language changes, and
 * Window_Closing restores the language seen at construction and unloads any layout the constructor
 * added. Ctrl+V, the context-menu key and right-click are swallowed so nothing can be pasted.
 * Display and setting changes are turned into a posted WM_WINDOWSCHANGE, which leads to
 * UpdateWindowsPosition shrinking and centering the window when its DPI-scaled MaxWidth exceeds
 * the monitor work area. InitWindowsPosition must run first, on Loaded, because it stores the DPI
 * factor and baseline work area that the update reads.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using LanvoLor.Base;
using LanvoLor.DataAccess;

using System.Windows.Interop;
using System.Windows.Threading;
using System.Threading;

using System.Windows.Media.Animation;
using System.Windows.Resources;

namespace LanvoLor.View
{
    /// <summary>
    /// PasswordView.xaml 的互動邏輯
    /// </summary>
    public partial class PasswordView : Window
    {
        private const int WM_INPUTLANGCHANGE = 0x0051;
        /// <summary>
        /// Private message id that this window posts to itself, through the process main window, to
        /// ask WndProc for a deferred re-layout.
        /// </summary>
        private const int WM_WINDOWSCHANGE = 0x0401;
        /// <summary>
        /// Index passed to GetDeviceCaps to read the horizontal logical pixels per inch.
        /// </summary>
        private const int LOGPIXELSX = 88;

        static KeyEventHandler dh;
        static MouseButtonEventHandler di;
        /// <summary>
        /// Work area, in physical pixels, that the window was last sized against;
        /// UpdateWindowsPosition compares new areas with it.
        /// </summary>
        System.Drawing.Rectangle gLastWorkArea = new System.Drawing.Rectangle();
        CultureInfo _CultureEnglish = null;
        CultureInfo _PreviousCulture = null;
        /// <summary>
        /// Stays IntPtr.Zero unless the constructor had to load en-US itself; Window_Closing
        /// unloads only a non-zero handle, so a preinstalled layout is left alone.
        /// </summary>
        IntPtr _AddedKeyboardLayoutHandle = IntPtr.Zero;
        /// <summary>
        /// Set at the start of Window_Closing so that WndProc stops forcing en-US back while the
        /// previous language is being restored.
        /// </summary>
        bool IsClosing = false;

        public PasswordView()
        {
            InitializeComponent();
            /*  Flow :
             *  1. First find en-US input language in InputLanguageManager.AvailableInputLanguages. 
             *     Means that window keyboard layout already support en-US keyboard layout.
             *  2. Else, use proactive way to add en-US keyboard layout and switch back to it when keyboard changed.
             */
            //first declare variables
            _CultureEnglish = new System.Globalization.CultureInfo("en-US");
            
            // In both branches _PreviousCulture ends up as the language current at construction;
            // the branch only decides whether a layout must be loaded and later unloaded.
            foreach (CultureInfo inputLanguage in InputLanguageManager.Current.AvailableInputLanguages) 
            {
                if (inputLanguage.Name.Equals("en-US"))
                {
                    _PreviousCulture = InputLanguageManager.Current.CurrentInputLanguage;
                }  
            }

            if (_PreviousCulture == null)
            {
                _PreviousCulture = InputLanguageManager.Current.CurrentInputLanguage;

                // Only reached when en-US is not among the installed input languages, so the
                // returned handle marks a layout that this dialog owns.
                _AddedKeyboardLayoutHandle = Win32Type.LoadKeyboardLayout("00000409", 1);
            }
             
            this.pwd.Loaded += (sender, e) =>
            {
                //focus password field
                this.pwd.Focus();

                // The switch runs on Loaded, after the layout from the constructor is available
                // and the field has focus.
                InputLanguageManager.Current.CurrentInputLanguage = _CultureEnglish;
            };

            this.pwd.PreviewKeyDown += (sender, e) =>
            {
                if (e.Key == Key.Return)
                {//按下enter鍵登入
                    // If ToLogin throws on a wrong password, the exception leaves this handler
                    // before DialogResult is set and Close is called.
                    ToLogin();
                    this.DialogResult = true;
                    this.Close();
                }
                // To handle the shortcut 'Ctrl + V' on PasswordView.
                else if ((e.Key == Key.V) &&
                    (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) || e.KeyboardDevice.IsKeyDown(Key.RightCtrl)))
                {
                    // Marking the key handled drops the paste, so a password cannot come from the
                    // clipboard.
                    e.Handled = true;
                }
                else if (!InputLanguageManager.Current.CurrentInputLanguage.Name.Equals("en-US"))
                {
                    // The handle is kept only where the constructor loaded en-US itself, so a
                    // preinstalled en-US layout is not unloaded on closing.
                    Win32Type.LoadKeyboardLayout("00000409", 1);
                    InputLanguageManager.Current.CurrentInputLanguage = _CultureEnglish;
                    // The keystroke that found a non-English language is consumed rather than
                    // typed, so it cannot enter the field under the wrong layout.
                    e.Handled = true;
                }
            };

            // 直接disable右鍵貼上功能
            this.pwd.PreviewKeyUp += (sender, e) =>
            {
                // Key.Apps opens the context menu from the keyboard; swallowing it blocks the
                // menu's paste entry the same way the right-click handler below does.
                if (e.Key == Key.Apps)
                {
                    e.Handled = true;
                }
            };

            this.pwd.PreviewMouseRightButtonUp += (sender, e) =>
            {
                e.Handled = true;
            };

            this.btnClose.Click += (sender, e) =>
            {
                App.IsUserMode = true;
                // Closing through the title-bar button is the only path that reports DialogResult
                // false; Cancel below still reports true, and both leave the application in user
                // mode.
                this.DialogResult = false;
                this.Close();
            };

            this.btnCancel.Click += (sender, e) =>
            {
                App.IsUserMode = true;
                this.DialogResult = true;
                this.Close();
            };

            //登入
            this.btnOk.Click += (sender, e) =>
            {
                // Same sequence as pressing Enter; a failed check throws from ToLogin before the
                // dialog result is set.
                this.ToLogin();
                this.DialogResult = true;
                this.Close();
            };

            //標頭移動
            this.MoveFlag.MouseLeftButtonDown += (sender, e) =>
            {
                try
                {
                    // DragMove throws InvalidOperationException when the left button is no longer
                    // down, which the catch below logs instead of letting it escape.
                    DragMove();
                    e.Handled = true;
                }
                catch (System.InvalidOperationException)
                {
                    /// Reason : When call 'DragMove' while mouse is not left key pressed,
                    ///           Exception is raised.
                    ZenveLia.LogHelper.Write("InvalidOperationException from DragMove in PasswordView.");
                }
            };
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The HwndSource exists only from OnSourceInitialized onward, so the hook cannot be
            // attached in the constructor.
            var source = PresentationSource.FromVisual(this) as HwndSource;
            source.AddHook(WndProc);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case WM_INPUTLANGCHANGE:
                    // Switching is posted through the dispatcher instead of being done inside the
                    // hook, so the language is not changed again while Windows is still delivering
                    // the change message.
                    if (!IsClosing && 
                        !InputLanguageManager.Current.CurrentInputLanguage.Name.Equals("en-US"))
                    {
                        this.pwd.Dispatcher.BeginInvoke(DispatcherPriority.Normal, 
                                                        new ThreadStart(() => 
                                                        { InputLanguageManager.Current.CurrentInputLanguage = _CultureEnglish; }));
                        handled = true;
                    }
                    break;
                // Display and setting changes do no sizing here; they post WM_WINDOWSCHANGE so
                // that UpdateWindowsPosition runs later from the message queue, after the new work
                // area is in place.
                case (int)LanvoLor.Base.Win32Type.EnumMessage.Enum_WM_DISPLAYCHANGE:
                    ZenveLia.LogHelper.Write("PWD:EnumMessage.Enum_WM_DISPLAYCHANGE");
                    LanvoLor.Base.Win32Type.PostMessage(Process.GetCurrentProcess().MainWindowHandle,
                                                                        WM_WINDOWSCHANGE,
                                                                        0, 0);
                    /*processed message*/
                    handled = true;
                    break;
                case (int)LanvoLor.Base.Win32Type.EnumMessage.Enum_WM_SETTINGCHANGE:
                    ZenveLia.LogHelper.Write("PWD:EnumMessage.Enum_WM_SETTINGCHANGE");
                        LanvoLor.Base.Win32Type.PostMessage(Process.GetCurrentProcess().MainWindowHandle,
                                                                        WM_WINDOWSCHANGE,
                                                                        0, 0);                   /*processed message*/
                    handled = true;
                    break;
                // handled stays false here, so Windows still carries out the system command after
                // a minimized window has been put back to Normal.
                case (int)LanvoLor.Base.Win32Type.EnumMessage.Enum_WM_SYSCOMMAND:
                    ZenveLia.LogHelper.Write("PWD:EnumMessage.Enum_WM_SYSCOMMAND");
                    /// Reason : After goto Expert mode on PasswordView and click cross button,
                    ///          the WindowState will be set to WindowState.Minimized, and I cannot use ControlWindow to restore WindowState.
                    ///          Thus, I send message to OnWindowsChange in WndProc which is processed by UpdateWindowsPosition.
                    if (WindowState == WindowState.Minimized)
                    {
                        WindowState = WindowState.Normal;

                        /// Reason : The UpdateWindowsPosition Function is move to first idle loop,
                        ///          and cannot position windows at current state.
                        Win32Type.PostMessage(Process.GetCurrentProcess().MainWindowHandle,
                                                WM_WINDOWSCHANGE,
                                                0, 0);
                    }

                    ///// NOTE : WM_SYSCMD is triggered from .NET, not need to handle and it make function failed.
                    break;
                case WM_WINDOWSCHANGE:
                    ZenveLia.LogHelper.Write("PWD:EnumMessage.Enum_WINDOWSCHANGE");
                    ZenveLia.LogHelper.Write("PWD: Window Status={0}", WindowState.ToString());
                    UpdateWindowsPosition();
                    // Nudges the size and then undoes it, for a net change of zero; MaxWidth is
                    // raised before Width and lowered after it, so Width never goes above MaxWidth
                    // at any step.
                    MaxWidth += 1;
                    Width += 1;
                    Width -= 1;
                    MaxWidth -= 1;
                    break;
                default:
                    break;
            }

            // Always returns zero; whether Windows also processes the message is decided only by
            // handled.
            return IntPtr.Zero;
        }

        private void ToLogin()
        {
            // An empty password is not an error and simply selects user mode; only a non-empty
            // password that fails verification throws.
            if (string.IsNullOrEmpty(pwd.Password))
            {
                //未輸入密碼, 以User模式進入系統
                App.IsUserMode = true;
            }
            else if (PasswordAccess.ToVerifyPassword(pwd.Password))
            {
                //驗證成功
                App.IsUserMode = false;
            }
            else
            {
                //驗證失敗
                App.IsUserMode = true;
                throw new PasswordVerificationException();
            }
        }

        private void Window_StateChanged(object sender, EventArgs e)
        {
            // Keeps the dialog at its computed size by reverting any maximize request straight
            // back to Normal.
            if (this.WindowState == WindowState.Maximized)
            {
                this.WindowState = WindowState.Normal;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            /// Reason : Here is real InitWindowsPosition. Becase of handle WM_SYSCOMMAND,
            ///           the flow will be modified. After move this function to raise before call .ShowDialog,
            ///           there shall be a flash when change window position.
            InitWindowsPosition();
        }

        /*****************************************************/
        private void GetDisplayDPI(ref double dDPI)
        {
            // Makes the process DPI-aware before reading the device caps, so the screen DC reports
            // the real DPI instead of a virtualized 96.
            Win32Type.SetProcessDPIAware();
            IntPtr hdc = Win32Type.GetDC(IntPtr.Zero);
            dDPI = Win32Type.GetDeviceCaps(hdc, LOGPIXELSX);
            Win32Type.ReleaseDC(IntPtr.Zero, hdc);
            // Converts pixels per inch into a scale factor against 96; for example 120 gives 1.25
            // and 144 gives 1.5.
            dDPI = dDPI / 96;
            ZenveLia.LogHelper.Write("PWD:DPI = {0}", dDPI);
        }

        private void GetCurWorkArea(ref System.Drawing.Rectangle workAreaRect)
        {
            // Takes the working area, which excludes the taskbar, of the monitor holding the
            // process main window, in the physical pixels seen by a DPI-aware process.
            workAreaRect = System.Windows.Forms.Screen.FromHandle(Process.GetCurrentProcess().MainWindowHandle).WorkingArea;              //實際工作區要乘上dpi,或利用GetDC 的方式算
        }

        private bool isWorkAreaChanged(System.Drawing.Rectangle lastWorkArea, System.Drawing.Rectangle currWorkArea)
        {
            bool ret = false;

            ZenveLia.LogHelper.Write("PWD:isWorkAreaChanged():    Last Work Area : Width={0}, Height={1}, Left={2}, Top={3}", lastWorkArea.Width, lastWorkArea.Height, lastWorkArea.Left, lastWorkArea.Top);
            ZenveLia.LogHelper.Write("PWD:isWorkAreaChanged(): Current Work Area : Width={0}, Height={1}, Left={2}, Top={3}", currWorkArea.Width, currWorkArea.Height, currWorkArea.Left, currWorkArea.Top);


            /// NOTE : 
            ///         進入PasswordView的瞬間, 會有Last Work Area是Current Work Area的1%的比例大小
            ///         所以下列的條件判斷中, 使用相減後不等於0, 而是於1以上才做其他動作.

            double widthDiff = lastWorkArea.Width - currWorkArea.Width;
            double heightDiff = lastWorkArea.Height - currWorkArea.Height;
            double leftDiff = lastWorkArea.Left - currWorkArea.Left;
            double topDiff = lastWorkArea.Top - currWorkArea.Top;

            // A shift of up to 1 px counts as no change, which absorbs the small gap noted above.
            if (Math.Abs(widthDiff) <= 1 && Math.Abs(heightDiff) <= 1 && Math.Abs(leftDiff) <= 1 && Math.Abs(topDiff) <= 1)
            {
                ret = false;
            }
            else
            {
                ret = true;
            }

            ZenveLia.LogHelper.Write("PWD:Work Area Changed: {0}", ret.ToString());

            return ret;
        }

        private bool isZoomView(System.Drawing.Rectangle workArea, double dDPI, ref double zoomRate)
        {
            bool ret = false;
            double zoomRateX = 0;
            zoomRate = 0;
            ZenveLia.LogHelper.Write("PWD:WorkArea / dpi({0}) : width={1}, height={2}", dDPI, (double)workArea.Width / dDPI, (double)workArea.Height / dDPI);

            // Only the width is tested; the height is then scaled by the same rate that the width
            // needs.
            if (this.MaxWidth * dDPI > workArea.Width)  //設置畫面大小要比工作區大
            {
                /// NOTE : 應該依照DPI做計算, 先不依照比例做Zoom in/out, 而是依照張/縮來計算效果較明顯
                zoomRateX = ((this.MaxWidth * dDPI) - workArea.Width + 40) / (this.MaxWidth * dDPI);
                ret = true;
            }

            // When the window fits, the rate stays 0 and the method returns false, so callers keep
            // or restore the full MaxWidth and MaxHeight.
            zoomRate = zoomRateX;

            ZenveLia.LogHelper.Write("PWD:Zoom View ({0}): zoomRateX = {1}", ret.ToString(), zoomRateX);

            return ret;
        }
        /*****************************************************/

        /// <summary>
        ///  Reason : refer to NewDataView to resolve the UI proportion problem.
        ///           raise this function in Window_loaded event
        /// </summary>
        private void InitWindowsPosition()
        {
            double dZoomRate = 0;

            /// Reason : Don't move to peg model as static parameter, because peg model
            ///           is not get the correct value when window is maximum value.
            ///           Need to recalculate it when use.
            ///           BugZilla#1381862 - [HMI]DPI:無法在大DPI(150%-major)讀取當前display DPI
            GetDisplayDPI(ref Win32Type.dDpi);

            GetCurWorkArea(ref gLastWorkArea);
            ZenveLia.LogHelper.Write("PWD:InitWindowsPosition():  Last Work Area : Width={0}, Height={1}, Left={2}, Top={3}", gLastWorkArea.Width, gLastWorkArea.Height, gLastWorkArea.Left, gLastWorkArea.Top);

            /* The error sample is on BUG#1360312
             * Note : Set Windows:OS/Display/Laout to 125% and run Configurstion Tool , The Password window is NOT completely displayed. */
            if(isZoomView(gLastWorkArea, Win32Type.dDpi, ref dZoomRate))
            {
                ZenveLia.LogHelper.Write("PWD:InitWindowsPosition(): dZoomRate={0}", dZoomRate);
                // The viewbox and the window get the same reduced size, so the content scales down
                // with the window instead of being clipped.
                myViewbox.MinWidth = (this.MaxWidth * (1 - dZoomRate));
                myViewbox.Width = (this.MaxWidth * (1 - dZoomRate));
                myViewbox.MinHeight = (this.MaxHeight * (1 - dZoomRate));
                myViewbox.Height = (this.MaxHeight * (1 - dZoomRate));

                this.MinWidth = (this.MaxWidth * (1 - dZoomRate));
                this.Width = (this.MaxWidth * (1 - dZoomRate));
                this.MinHeight = (this.MaxHeight * (1 - dZoomRate));
                this.Height = (this.MaxHeight * (1 - dZoomRate));

                // Centers the window in WPF units by dividing the pixel work area by the DPI
                // factor; for example Top 0, Height 1040 and DPI 1.25 give 832 units, and a
                // MinHeight of 552 then gives Top 140.
                Top = gLastWorkArea.Top / Win32Type.dDpi + (gLastWorkArea.Height / Win32Type.dDpi - this.MinHeight) / 2;
                Left = gLastWorkArea.Left / Win32Type.dDpi + (gLastWorkArea.Width / Win32Type.dDpi - this.MinWidth) / 2;

                ZenveLia.LogHelper.Write("PWD:InitWindowsPosition(): Password Check Viewbox: Width={0}, Height={1}, MinWidth={2}, MinHeight={3}", myViewbox.Width, myViewbox.Height, myViewbox.MinWidth, myViewbox.MinHeight);
                ZenveLia.LogHelper.Write("PWD:InitWindowsPosition(): Password Check Windows: Width={0}, Height={1}, Left={2}, Top={3}", this.Width, this.Height, Left, Top);

            }
        }

        private void UpdateWindowsPosition()
        {
            double dZoomRate = 0;

            System.Drawing.Rectangle newWorkArea = new System.Drawing.Rectangle();

            GetCurWorkArea(ref newWorkArea);

            ZenveLia.LogHelper.Write("PWD:UpdateWindowsPosition(): Current Work Area : Width={0}, Height={1}, Left={2}, Top={3}", newWorkArea.Width, newWorkArea.Height, newWorkArea.Left, newWorkArea.Top);
            // A work area that moved by no more than 1 pixel leaves the size and position
            // untouched; only the final logging runs.
            if (isWorkAreaChanged(gLastWorkArea, newWorkArea))   //需再確認 Left Top 要不要納入
            {
                gLastWorkArea = newWorkArea;

                if (isZoomView(newWorkArea, Win32Type.dDpi, ref dZoomRate))
                {
                    myViewbox.MinWidth = (this.MaxWidth * (1 - dZoomRate));
                    myViewbox.Width = (this.MaxWidth * (1 - dZoomRate));
                    myViewbox.MinHeight = (this.MaxHeight * (1 - dZoomRate));
                    myViewbox.Height = (this.MaxHeight * (1 - dZoomRate));

                    this.MinWidth = (this.MaxWidth * (1 - dZoomRate));
                    this.Width = (this.MaxWidth * (1 - dZoomRate));
                    this.MinHeight = (this.MaxHeight * (1 - dZoomRate));
                    this.Height = (this.MaxHeight * (1 - dZoomRate));
                }
                else
                {
                    // When the work area now fits the full size, any earlier shrink is undone by
                    // going back to MaxWidth and MaxHeight.
                    myViewbox.Width = this.MaxWidth;
                    myViewbox.MinWidth = this.MaxWidth;
                    myViewbox.Height = this.MaxHeight;
                    myViewbox.MinHeight = this.MaxHeight;

                    this.Width = this.MaxWidth;
                    this.MinWidth = this.MaxWidth;
                    this.Height = this.MaxHeight;
                    this.MinHeight = this.MaxHeight;
                }

                // Uses the same centering formula as InitWindowsPosition, based on the new work
                // area and the DPI stored there.
                Top = newWorkArea.Top / Win32Type.dDpi + (newWorkArea.Height / Win32Type.dDpi - this.MinHeight) / 2;
                Left = newWorkArea.Left / Win32Type.dDpi + (newWorkArea.Width / Win32Type.dDpi - this.MinWidth) / 2;
            }

            ZenveLia.LogHelper.Write("PWD:UpdateWindowsPosition(): Password Check Viewbox  : Width={0}, Height={1}, MinWidth={2}, MinHeight={3}", myViewbox.Width, myViewbox.Height, myViewbox.MinWidth, myViewbox.MinHeight);
            ZenveLia.LogHelper.Write("PWD:UpdateWindowsPosition(): Password Check Windows  : Width={0}, Height={1}, Left={2}, Top={3}", this.Width, this.Height, Left, Top);
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // Re-captures the baseline after the first render, so later changes are measured from
            // the area in effect once the dialog is shown.
            GetCurWorkArea(ref gLastWorkArea);
            ZenveLia.LogHelper.Write("PWD:Window_ContentRendered():  Last Work Area : Width={0}, Height={1}, Left={2}, Top={3}", gLastWorkArea.Width, gLastWorkArea.Height, gLastWorkArea.Left, gLastWorkArea.Top);
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Must be set before the language is restored below, otherwise the WM_INPUTLANGCHANGE
            // that the restore causes would be forced back to en-US.
            IsClosing = true;
            InputLanguageManager.Current.CurrentInputLanguage = _PreviousCulture;

            // Only a layout that the constructor loaded because en-US was missing is unloaded.
            if (IntPtr.Zero != _AddedKeyboardLayoutHandle)
            {
                Win32Type.UnloadKeyboardLayout(_AddedKeyboardLayoutHandle);
            }

            ZenveLia.LogHelper.Write("Password dialog is closing. Resume the keyboard layout to {0}." ,_PreviousCulture);
        }
    }
}
