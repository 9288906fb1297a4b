/*
 * A modal message dialog whose constructor shows either the OK button or the Yes/No pair, picks
 * one of three icons, and wires each button to set DialogResult, which closes a dialog shown with
 * ShowDialog. After layout, Window_Loaded grows the height to fit the measured text, derives the
 * display scale into App.dDpi and centers the window. A window-procedure hook, added once the
 * native handle exists, recenters on display or setting changes. If a setting changed while the
 * window was minimized, the hook posts a display-change message on the next system command.
 * Maximizing is undone so the dialog keeps its size.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using LanvoLor.View;
using ZenveLia;

namespace TSleepInfo
{
    /// <summary>
    /// Interaction logic for TSSMessageBox.xaml
    /// </summary>
    public partial class TSSMessageBox : Window
    {
        /// <summary>
        /// Mode number passed to EnumDisplaySettings to read the settings currently in use rather
        /// than a stored mode.
        /// </summary>
        const int ENUM_CURRENT_SETTINGS = -1;
        public TSSMessageBox()
        {
            // FindResource throws if the key is absent, so this constructor needs
            // Message_Unexpected_Err in the application resources.
            TSSMessageBoxInit(Application.Current.FindResource("Message_Unexpected_Err").ToString(), MsgBoxButtonType.IsOkBtn, MsgBoxImageType.None);
        }
        public TSSMessageBox(string strMessageText, MsgBoxButtonType btnType, MsgBoxImageType imageTyp)
        {
            TSSMessageBoxInit(strMessageText, btnType, imageTyp);
        }

        protected void TSSMessageBoxInit(string strMessageText, MsgBoxButtonType btnType, MsgBoxImageType imageType)
        {
            InitializeComponent();
            // Owner is set only once the main window is loaded. Callers that pass an owner replace
            // it afterwards through the object initializer, which runs after the constructor.
            if (Application.Current.MainWindow.IsLoaded)
            {
                Owner = Application.Current.MainWindow;
            }
         
            MoveFlag.MouseLeftButtonDown += (sender, e) =>
            {
                try
                {
                    // DragMove throws InvalidOperationException when the left button is no longer
                    // down, and that case is logged and ignored.
                    this.DragMove();
                    e.Handled = true;
                }
                catch (System.InvalidOperationException)
                {
                    LogHelper.Write("InvalidOperationException from DragMove in TSleepInfo.TSSMessageBox.");
                }

            };

            // All three touch events go to one handler that marks them handled, so WPF does not
            // promote them to mouse input.
            AddHandler(UIElement.TouchDownEvent, new EventHandler<System.Windows.Input.TouchEventArgs>(MainWindow_TouchDown));
            AddHandler(UIElement.TouchEnterEvent, new EventHandler<System.Windows.Input.TouchEventArgs>(MainWindow_TouchDown));
            AddHandler(UIElement.TouchMoveEvent, new EventHandler<System.Windows.Input.TouchEventArgs>(MainWindow_TouchDown));

            btnClose.Click += (sender, e) =>
            {
                this.DialogResult = false;
                this.Close();
            };
            this.MessageText.Text = strMessageText.Trim();

            switch (btnType)
            {
                case MsgBoxButtonType.IsOkBtn:
                    // Hidden keeps the unused buttons' layout space, so the OK button stays where
                    // the XAML places it.
                    btnYes.Visibility = System.Windows.Visibility.Hidden;
                    btnNo.Visibility = System.Windows.Visibility.Hidden;
                    btnOk.Visibility = System.Windows.Visibility.Visible;
                    btnOk.Focus();
                    btnOk.Click += (sender, e) => this.DialogResult = true;
                    break;
                case MsgBoxButtonType.IsYesNoBtn:
                    btnYes.Visibility = System.Windows.Visibility.Visible;
                    btnNo.Visibility = System.Windows.Visibility.Visible;
                    btnOk.Visibility = System.Windows.Visibility.Hidden;
                    btnYes.Focus();
                    btnNo.Click += (sender, e) => this.DialogResult = false;
                    btnYes.Click += (sender, e) => this.DialogResult = true;
                    break;
                // Any other button type leaves visibility as the XAML sets it and wires only the
                // OK button.
                default:
                    btnOk.Click += (sender, e) => this.DialogResult = true;
                    btnOk.Focus();
                    break;
            }

            switch (imageType)
            {
                case MsgBoxImageType.Question:
                    this.MessageImgPanelQuestion.Visibility = Visibility.Visible;
                    this.MessageImgPanelWarning.Visibility = Visibility.Hidden;
                    this.MessageImgPanelError.Visibility = Visibility.Hidden;
                    break;
                case MsgBoxImageType.Warning:
                    this.MessageImgPanelQuestion.Visibility = Visibility.Hidden;
                    this.MessageImgPanelWarning.Visibility = Visibility.Visible;
                    this.MessageImgPanelError.Visibility = Visibility.Hidden;
                    break;
                case MsgBoxImageType.Error:
                    this.MessageImgPanelQuestion.Visibility = Visibility.Hidden;
                    this.MessageImgPanelError.Visibility = Visibility.Visible;
                    this.MessageImgPanelWarning.Visibility = Visibility.Hidden;
                    break;
                default:
                    // Unlisted image types, including None, hide all three icon panels.
                    this.MessageImgPanelQuestion.Visibility = Visibility.Hidden;
                    this.MessageImgPanelWarning.Visibility = Visibility.Hidden;
                    this.MessageImgPanelError.Visibility = Visibility.Hidden;
                    break;
            }
        }

        protected void MainWindow_TouchDown(object sender, System.Windows.Input.TouchEventArgs e)
        {
            e.Handled = true;
        }
        #region adapt high dpi

        /// <summary>
        /// Set when a setting change arrives while the window is minimized, and cleared on the next
        /// system command.
        /// </summary>
        bool settinghaschange = false;
        /// <summary>
        /// Centers the window using the display size in pixels, converted to WPF units by App.dDpi.
        /// Example: at 1920 by 1080 pixels, dDpi 1.5 and Width 400, the scaled width is 400 × 1.5 =
        /// 600, which fits, so Left = (1280 − 400) / 2 = 440. A window whose scaled size exceeds
        /// the screen is pinned to 0 on that axis.
        /// </summary>
        private void UpdateWindowsPosition()
        {
            Win32.DEVMODE vDevMode = new Win32.DEVMODE();
            // EnumDisplaySettings requires dmSize to hold the structure size before the call.
            vDevMode.dmSize = (short)System.Runtime.InteropServices.Marshal.SizeOf(typeof(Win32.DEVMODE));
            Win32.EnumDisplaySettings(null, ENUM_CURRENT_SETTINGS, ref vDevMode); 
            int screenWidth = vDevMode.dmPelsWidth;
            int screenHeight = vDevMode.dmPelsHeight;
            bool IsWBigger = Width * App.dDpi > screenWidth;
            bool IsHBigger = Height * App.dDpi > screenHeight;
            Left = IsWBigger ? 0 : (screenWidth / App.dDpi - Width) / 2;
            Top = IsHBigger ? 0 : (screenHeight / App.dDpi - Height) / 2;
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case (int)Win32.WM_DISPLAYCHANGE:
                    {
                        UpdateWindowsPosition();
                        handled = true;
                    }
                    break;
                case (int)Win32.WM_SETTINGCHANGE:
                    {
                        UpdateWindowsPosition();
                        // A minimized window is remembered so the recenter can run again on the
                        // next system command, such as a restore.
                        if (WindowState == WindowState.Minimized)
                        {
                            settinghaschange = true;
                        }
                        // Marking these two messages handled keeps later hooks in the chain from
                        // processing them.
                        handled = true;
                    }
                    break;
                case (int)Win32.WM_SYSCOMMAND:
                    {
                        if (settinghaschange)
                        {
                            // The message is posted rather than sent, so the display-change
                            // handling runs after this system command has been processed.
                            Win32.PostMessage(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, Win32.WM_DISPLAYCHANGE, 0, 0);
                        }
                        // Cleared on every system command, which is never marked handled and so
                        // still proceeds.
                        settinghaschange = false;
                    }
                    break;
            }
            
            return IntPtr.Zero;
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The native window handle exists only from this point, so the hook cannot be added in
            // the constructor.
            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
            source.AddHook(WndProc);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs after layout, so ActualHeight is measured. Example: a 200-high design with 40
            // of text and 20 of title becomes 200 + 40 + 20 + 16 − 54 = 222.
            this.Height = this.Height + MessageText.ActualHeight + MessageTitle.ActualHeight + 16 - 54;
            Win32.DEVMODE vDevMode = new Win32.DEVMODE();
            vDevMode.dmSize = (short)System.Runtime.InteropServices.Marshal.SizeOf(typeof(Win32.DEVMODE));
            Win32.EnumDisplaySettings(null, ENUM_CURRENT_SETTINGS, ref vDevMode); 
            // Scale factor is the pixel width of the display divided by the screen width in WPF
            // units, e.g. 1920 / 1280 = 1.5. It is stored on App and reused by
            // UpdateWindowsPosition.
            App.dDpi = vDevMode.dmPelsWidth / SystemParameters.PrimaryScreenWidth;
            // Uses the same centering as UpdateWindowsPosition, now with the freshly computed
            // scale.
            int screenWidth = vDevMode.dmPelsWidth;
            int screenHeight = vDevMode.dmPelsHeight;
            bool IsWBigger = Width * App.dDpi > screenWidth;
            bool IsHBigger = Height * App.dDpi > screenHeight;
            Left = IsWBigger ? 0 : (screenWidth / App.dDpi - Width) / 2;
            Top = IsHBigger ? 0 : (screenHeight / App.dDpi - Height) / 2;
        }

        private void Window_StateChanged(object sender, EventArgs e)
        {
            // Reverting a maximize to Normal keeps the dialog at its computed size.
            if (WindowState == WindowState.Maximized)
            {
                WindowState = WindowState.Normal;
            }
        }
        #endregion
    }
}
