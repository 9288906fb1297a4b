/*
 * Shows a help page in an embedded browser inside a fixed-size window and keeps a "don't show"
 * checkbox in a per-user registry key. The constructor wires dragging and touch on the move area,
 * builds the browser overlay, loads the checkbox from the registry, picks either the OK button or
 * the setup-now/cancel pair from the startup parameter, and then sizes the window. A
 * window-procedure hook turns display and settings changes into a custom update message posted
 * through the message queue, and that message re-sizes and re-centers the window. The pixel ratio
 * in App.dDpi is computed once in InitWindowsPosition and reused by UpdateWindowsPosition, so
 * sizing must run before any update message arrives.
 */
using System;
using System.Windows;
using System.Diagnostics;
using System.Windows.Input;
using System.Windows.Interop;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using ZenveLia;
using System.Security.Permissions;
using System.Windows.Automation;

namespace TSleepInfo
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Subkey under HKEY_CURRENT_USER that GetRegSetting reads and SetRegSetting writes; both
        /// create it when it is absent.
        /// </summary>
        private const string strSleepRegKey = @"Software\Solvimex\TSleep";

        // 画面担当幅対応(Win32 APIにアクセスするために使用)
        private const int ENUM_CURRENT_SETTINGS = -1;		// カレント設定を表す

        /// <summary>
        /// Builds the window with the WPF browser overlay.
        /// </summary>
        public MainWindow() : this(OverlayStyle.WPF)
        {
        }

        /// <summary>
        /// Set when WM_SETTINGCHANGE arrives while the window is minimized; the next WM_SYSCOMMAND
        /// posts one deferred update and clears it.
        /// </summary>
        private bool settinghaschange = false;

        /// <summary>
        /// Physical pixel size from the last sizing pass; UpdateWindowsPosition compares only the
        /// width against the current display to decide whether to resize.
        /// </summary>
        private double LastDisplayX = 0.0;
        private double LastDisplayY = 0.0;

        public MainWindow(OverlayStyle style)
        {
            InitializeComponent();

            // DragMove throws InvalidOperationException when the left button is no longer down, so
            // that case is only logged and the event stays unhandled.
            MoveFlag.MouseLeftButtonDown += delegate(object sender, MouseButtonEventArgs e)
            {
                try
                {
                    DragMove();
                    e.Handled = true;
                }
                catch (InvalidOperationException)
                {
                    ZenveLia.LogHelper.Write("InvalidOperationException from DragMove in TSleepInfo.MainWindow.");
                }
            };

            // All three touch events go to a handler that only marks them handled, so they stop at
            // MoveFlag and are not routed further.
            MoveFlag.AddHandler(Window.TouchDownEvent, new EventHandler<System.Windows.Input.TouchEventArgs>(MainWindow_TouchDown));
            MoveFlag.AddHandler(Window.TouchEnterEvent, new EventHandler<System.Windows.Input.TouchEventArgs>(MainWindow_TouchDown));
            MoveFlag.AddHandler(Window.TouchMoveEvent, new EventHandler<System.Windows.Input.TouchEventArgs>(MainWindow_TouchDown));


            // Any failure while creating the overlay or navigating to the help page ends the
            // application.
            try
            {
                if (style == OverlayStyle.WPF)
                {
                    // Initialize the WebBrowser WPF control
                    WebBrowserOverlay wbo = new WebBrowserOverlay(this._webBrowserPlacementTarget);
                    // Get the underlying WebBrowser component from the overlay control.
                    System.Windows.Controls.WebBrowser oWebBrowser = wbo.WebBrowser;

                    // Navigate to the help page
                    oWebBrowser.Navigate(new Uri(App.strHelpPath));
                }
                else if (style == OverlayStyle.WinForms)
                {
                    // The same, but using Windows Forms instead
                    WebBrowserOverlayWinForm wbowf = new WebBrowserOverlayWinForm(this._webBrowserPlacementTarget);
                    // Windows Forms variant of the same navigation.
                    System.Windows.Forms.WebBrowser oWebBrowser = wbowf.WebBrowser;
                    oWebBrowser.Navigate(new Uri(App.strHelpPath));
                }
            }
            catch (Exception)
            {
                System.Windows.Application.Current.Shutdown();
            }

            GetRegSetting();

            // An empty or whitespace parameter gets the same OK-only layout as any parameter other
            // than /setup.
            if( !String.IsNullOrWhiteSpace(App.StartUpParameter) ) 
            {
	            // ToLower makes the match case-insensitive, so "/SETUP" also selects the setup
	            // layout.
	            if (App.StartUpParameter.ToLower().Equals("/setup"))
                {
	                btnOk.Visibility = System.Windows.Visibility.Hidden;
                    btnCancel.Visibility = System.Windows.Visibility.Visible;
                    btnSetupNow.Visibility = System.Windows.Visibility.Visible;

                    checkBox_DontShow.Content = (string)this.FindResource("TSleep_DontDispply");

                    btnSetupNow.Focus();

		            // Saves the checkbox, starts the settings executable next to this program with
		            // "/Sleep" when that file exists, stops the service if the box is checked,
		            // then ends the application.
		            this.btnSetupNow.Click += delegate(object sender, RoutedEventArgs e)
                    {
			            SetRegSetting();
			            // The path is the directory of this process's main module plus the
			            // executable name.
			            String strSleeppath = Directory.GetParent( Process.GetCurrentProcess().MainModule.FileName).FullName + Path.DirectorySeparatorChar + @"SOLVIMEXSystemSetting.exe";
			            if( File.Exists(strSleeppath) )
                        {
                            Process.Start(strSleeppath, "/Sleep");
			            }

                        // IsChecked is a nullable bool, so an indeterminate (null) state does not
                        // stop the service.
                        if (checkBox_DontShow.IsChecked == true)
                        {
                            CloseService();
                        }

                        System.Windows.Application.Current.Shutdown();
		            };
	            }
                else
                {
		            btnOk.Visibility = System.Windows.Visibility.Visible;
                    btnCancel.Visibility = System.Windows.Visibility.Hidden;
                    btnSetupNow.Visibility = System.Windows.Visibility.Hidden;

                    btnOk.Focus();

                    this.btnOk.Click += delegate(object sender, RoutedEventArgs e)
                    {
			            SetRegSetting();
                        if (checkBox_DontShow.IsChecked == true)
                        {
				            CloseService();
			            }
                        System.Windows.Application.Current.Shutdown();
		            };
	            }
            }
            else
            {
		        btnOk.Visibility = System.Windows.Visibility.Visible;
                btnCancel.Visibility = System.Windows.Visibility.Hidden;
                btnSetupNow.Visibility = System.Windows.Visibility.Hidden;

                btnOk.Focus();

                this.btnOk.Click += delegate(object sender, RoutedEventArgs e)
                {
			        SetRegSetting();
                    if (checkBox_DontShow.IsChecked == true)
                    {
				        CloseService();
			        }
                    System.Windows.Application.Current.Shutdown();
		        };
	        }

	        // Runs in the constructor, before the window is first shown, so the CenterScreen start
	        // location set inside it still takes effect.
	        InitWindowsPosition();

        }

        /// <summary>
        /// The hook is added here because the window's HwndSource exists only once the native
        /// window has been created.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
            source.AddHook(new HwndSourceHook(WndProc));
        }

        /// <summary>
        /// Always returns IntPtr.Zero; handled is set only for display and settings changes, so
        /// every other message keeps its default processing.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case (int)Win32.WM_DISPLAYCHANGE:		// 解像度を含むディスプレイ設定が変更されたことを知らせるメッセージ
                    // Posting the update, rather than resizing here, defers the work until the
                    // queue processes the custom message.
                    Win32.PostMessage(Process.GetCurrentProcess().MainWindowHandle, (int)ZenveLia.WindowMessage.WM_TOSCOM_UPDATESCREEN, IntPtr.Zero, IntPtr.Zero);
                    handled = true;
                    break;
            	case (int)Win32.WM_SETTINGCHANGE:
                    Win32.PostMessage(Process.GetCurrentProcess().MainWindowHandle, (int)ZenveLia.WindowMessage.WM_TOSCOM_UPDATESCREEN, IntPtr.Zero, IntPtr.Zero);

                    // A minimized window is not re-laid out now, so the flag makes the next system
                    // command (such as a restore) post the update again.
                    if (this.WindowState == System.Windows.WindowState.Minimized)
                    {
                        settinghaschange = true;
                    }

                    handled = true;
                    break;
                // handled is left unset, so the system command itself still goes through normal
                // processing.
                case (int)Win32.WM_SYSCOMMAND:
                    if (settinghaschange == true)
                    {
                        Win32.PostMessage(Process.GetCurrentProcess().MainWindowHandle, (int)ZenveLia.WindowMessage.WM_TOSCOM_UPDATESCREEN, IntPtr.Zero, IntPtr.Zero);
                    }
                    settinghaschange = false;
                    break;
                case (int)ZenveLia.WindowMessage.WM_TOSCOM_UPDATESCREEN:
                    UpdateWindowsPosition();

                    // Raising MaxWidth first lets the one-unit width change take effect; all four
                    // steps leave Width and MaxWidth at their starting values while still changing
                    // the properties once each way.
                    this.MaxWidth += 1;
                    this.Width += 1;
                    this.Width -= 1;
                    this.MaxWidth -= 1;
	                break;
            }

            return IntPtr.Zero;
        }

        protected void MainWindow_TouchDown(object sender, System.Windows.Input.TouchEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Closing the window always ends the whole application.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            System.Windows.Application.Current.Shutdown();
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Shutdown();
        }

        /// <summary>
        /// Cancel ends the application without writing the registry.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Shutdown();
        }

        /// <summary>
        /// Opens the key writable, creating it if missing, and sets the checkbox from DontShowInfo;
        /// any exception leaves the box unchecked.
        /// </summary>
        private void GetRegSetting()
        {
            RegistryKey key = null;

            try
            {
                key = Registry.CurrentUser.OpenSubKey(strSleepRegKey, true);
                if (key == null)
                {
                    key = Registry.CurrentUser.CreateSubKey(strSleepRegKey,
            	                    RegistryKeyPermissionCheck.ReadWriteSubTree);
                }

                // Equals(1) compares boxed values: a DWORD of 1 gives true, while a missing value
                // (default 0), a DWORD of 0 or a string "1" gives false.
                checkBox_DontShow.IsChecked = key.GetValue("DontShowInfo", 0).Equals(1);

                key.Close();

            }
            catch (Exception)
            {
	            if (key != null)
	            {
		            key.Close();
	            }

                checkBox_DontShow.IsChecked = false;
            }
        }

        /// <summary>
        /// Writes the same 0 or 1 to both DontRunSrv and DontShowInfo, creating the key if needed;
        /// failures are ignored after closing any opened key.
        /// </summary>
        private void SetRegSetting()
        {
            Int64 lreg_dontshow_checked = 0;
            RegistryKey key = null;

            // GetValueOrDefault treats an indeterminate (null) checkbox as unchecked, so only 0 or
            // 1 is ever stored.
            if( checkBox_DontShow.IsChecked.GetValueOrDefault(false) )
            {
		        lreg_dontshow_checked = 1;
	        }
            else
            {
		        lreg_dontshow_checked = 0;
	        }

	        try {
                key = Registry.CurrentUser.OpenSubKey(strSleepRegKey, true);
                if (key == null)
                {
                    key = Registry.CurrentUser.CreateSubKey(strSleepRegKey,
            	                    RegistryKeyPermissionCheck.ReadWriteSubTree);
                }

                key.SetValue("DontRunSrv", lreg_dontshow_checked, RegistryValueKind.DWord);
                key.SetValue("DontShowInfo", lreg_dontshow_checked, RegistryValueKind.DWord);

                key.Close();

	        } catch (Exception) {
		        if( key != null ) {
			        key.Close();
		        }
	        }
        }

        /// <summary>
        /// Kills every process whose name is exactly "TSleepSrv"; the comparison is case-sensitive
        /// and the name has no extension.
        /// </summary>
        private void CloseService()
        {
	        try
            {
                // A process that exits or cannot be read during the search is skipped, so the
                // search goes on to the rest.
                Process[] processes = Process.GetProcesses();
                foreach (Process process in processes)
                {
                    try
                    {
                        // もし実行されているProcessの名前がTSleepSrvと同じであればkill
                        if (process.ProcessName.Equals("TSleepSrv"))
                        {
                            process.Kill();
                        }
                    } catch (Exception) {
                    }
                }
	        } catch (Exception) {
	        }
        }

        /// <summary>
        /// Window_Loaded : ウィンドウが起動されたときに発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Makes the window visible once loading finishes.
            this.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// InitWindowsPosition : 解像度・基本位置を調整する
        /// </summary>
        private void InitWindowsPosition()
        {
            // dmSize must hold the structure size before EnumDisplaySettings fills in the current
            // mode.
            Win32.DEVMODE vDevMode = new Win32.DEVMODE();
            vDevMode.dmSize = (short)System.Runtime.InteropServices.Marshal.SizeOf(typeof(Win32.DEVMODE));
            Win32.EnumDisplaySettings(null, ENUM_CURRENT_SETTINGS, ref vDevMode);

            // This gives physical pixels per device-independent unit across the whole screen. For
            // example, 1920 px over a 1536-wide screen gives 1.25, wherever the taskbar is docked.
            App.dDpi = vDevMode.dmPelsWidth / SystemParameters.PrimaryScreenWidth;

            int displayX = vDevMode.dmPelsWidth;
            int displayY = vDevMode.dmPelsHeight;

            LastDisplayX = displayX;
            LastDisplayY = displayY;
            ZenveLia.LogHelper.Write("InitWindowsPosition():  DPI={0} displayX={1}, displayY={2}, DPI:displayX={3}, DPI:displayY={4}", App.dDpi, displayX, displayY, displayX / App.dDpi, displayY / App.dDpi);

            // One value sets the viewbox width, the minimum width and the window width together;
            // e.g. MaxWidth 1000 and dDpi 1.25 on 1920 px gives 1250 <= 1920, so 1000; on 1024 px
            // it gives 1024/1.25 - 40 = 779.2.
            this.myViewbox.Width = this.myViewbox.MinWidth = this.Width = this.MinWidth = (this.MaxWidth * App.dDpi <= displayX) ? this.MaxWidth : (displayX / App.dDpi - 40);
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ZenveLia.LogHelper.Write("InitWindowsPosition():  myViewbox.Width={0}, this.Left={1}, this.Top={2}, this.Width={3}, this.Height={4}",
                this.myViewbox.Width, this.Left, this.Top, this.Width, this.Height);

            // Both dimensions scale by Width/MaxWidth, keeping the browser area's aspect ratio; at
            // 779.2 the factor is 0.7792 of each maximum.
            this._webBrowserPlacementTarget.Width = this._webBrowserPlacementTarget.MaxWidth * (this.Width / this.MaxWidth);
            this._webBrowserPlacementTarget.Height = this._webBrowserPlacementTarget.MaxHeight * (this.Width / this.MaxWidth);
            ZenveLia.LogHelper.Write("InitWindowsPosition():  _webBrowserPlacementTarget.Width={0}, _webBrowserPlacementTarget.Height={1} , rate={2}",
                this._webBrowserPlacementTarget.Width, this._webBrowserPlacementTarget.Height, this.Width / this.MaxWidth);
        }

        /// <summary>
        /// UpdateWindowsPosition : ディスプレイ解像度変更に伴うウィンドウ表示位置を調整用関数
        /// </summary>
        private void UpdateWindowsPosition()
        {
            // Reads the current mode again but reuses the dDpi stored by InitWindowsPosition.
            Win32.DEVMODE vDevMode = new Win32.DEVMODE();
            vDevMode.dmSize = (short)System.Runtime.InteropServices.Marshal.SizeOf(typeof(Win32.DEVMODE));
            Win32.EnumDisplaySettings(null, ENUM_CURRENT_SETTINGS, ref vDevMode);

            int displayX = vDevMode.dmPelsWidth;
            int displayY = vDevMode.dmPelsHeight;

            ZenveLia.LogHelper.Write("UpdateWindowsPosition():  DPI={0} displayX={1}, displayY={2}, DPI:displayX={3}, DPI:displayY={4}", App.dDpi, displayX, displayY, displayX / App.dDpi, displayY / App.dDpi);
            // Only a width change triggers resizing; a change that keeps the pixel width is logged
            // and otherwise ignored.
            if (displayX != LastDisplayX)
            {

                LastDisplayX = displayX;
                LastDisplayY = displayY;

                this.myViewbox.Width = this.myViewbox.MinWidth = this.Width = this.MinWidth = (this.MaxWidth * App.dDpi <= displayX) ? this.MaxWidth : (displayX / App.dDpi - 40);

                // Centers in device-independent units; e.g. 1920x1080 at dDpi 1.25 with a 1000x600
                // window gives Left (1536-1000)/2 = 268 and Top (864-600)/2 = 132.
                this.Top = ((displayY / App.dDpi) - this.Height) / 2;
                this.Left = ((displayX / App.dDpi) - this.Width) / 2;

                ZenveLia.LogHelper.Write("UpdateWindowsPosition():  myViewbox.Width={0}, this.Left={1}, this.Top={2}, this.Width={3}, this.Height={4},this.MaxWidth={5} ",this.myViewbox.Width, this.Left, this.Top, this.Width, this.Height,this.MaxWidth);

                this._webBrowserPlacementTarget.Width = this._webBrowserPlacementTarget.MaxWidth * (this.Width / this.MaxWidth);
                this._webBrowserPlacementTarget.Height = this._webBrowserPlacementTarget.MaxHeight * (this.Width / this.MaxWidth);
                ZenveLia.LogHelper.Write("UpdateWindowsPosition():  _webBrowserPlacementTarget.ActualWidth={0}, _webBrowserPlacementTarget.ActualHeight={1}",
                    this._webBrowserPlacementTarget.ActualWidth, this._webBrowserPlacementTarget.Height);
            }

        }


        /// <summary>
        /// Undoes any maximize by returning the window to the normal state, so it keeps its
        /// computed size.
        /// </summary>
        private void Window_StateChanged(object sender, EventArgs e)
        {
            if (this.WindowState == System.Windows.WindowState.Maximized)
            {
                this.WindowState = System.Windows.WindowState.Normal;
            }
        }

        /// <summary>
        /// Chooses which browser overlay the constructor builds; any other value creates no
        /// browser.
        /// </summary>
        public enum OverlayStyle
        {
            WPF,
            WinForms
        }
    }
}
