/*
 * Shows a message box whose text, button set and icon are chosen at construction, and keeps it
 * sized and centered on the work area of the screen holding the process main window.
 * TSSMessageBoxInit picks an owner, records gMarginWidth from it, and wires drag, touch and button
 * handlers. Window_Loaded fixes the height from the measured text and calls InitWindowsPosition,
 * which stores the DPI scale in the shared Win32Type.dDpi and the work area in gLastWorkArea.
 * Display and setting change messages reach WndProc, which calls UpdateWindowsPosition; that
 * method relies on both stored values, so the initial positioning must run first.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Diagnostics;
using LanvoLor.Base;
using ZenveLia;

namespace LanvoLor.View
{
    public partial class TSSMessageBox : Window
    {
        //  DPI 90% 초과시: 가로 외곽선 크기  10x2(px)
        //  DPI 90% 이하시: 가로 외곽선 크기  10x2가 padding되어 23px을 유지
        private double gMarginWidth = 0;

        /// <summary>
        /// Work area, in pixels, last used for sizing; UpdateWindowsPosition compares the current
        /// area against it and replaces it only after a real change.
        /// </summary>
        private System.Drawing.Rectangle gLastWorkArea;

        //  Constructor
        public TSSMessageBox()
        {
            // The parameterless form shows the text of the application resource
            // "Message_Password_Check_Failed" with an OK button and no icon.
            TSSMessageBoxInit(Application.Current.FindResource("Message_Password_Check_Failed").ToString(), MsgBoxButtonType.IsOkBtn, MsgBoxImageType.None);
        }

        public TSSMessageBox(string strMessageText, MsgBoxButtonType btnType, MsgBoxImageType imageTyp)
        {
            TSSMessageBoxInit(strMessageText, btnType, imageTyp);
        }

        /// <summary>
        /// Both constructors route here. strMessageText must not be null, since it is trimmed
        /// below.
        /// </summary>
        protected void TSSMessageBoxInit(string strMessageText, MsgBoxButtonType btnType, MsgBoxImageType imageType)
        {
            InitializeComponent();

            //  Application.Current.MainWindow를 먼저 체크하는 이유
            //      1. 항상 메인 윈도우의 핸들을 가지고 있는다.
            //      2. 오류 검증시 예외처리로 App.pwdViewDlg 를 사용하는 경우가 있음.
            if (Application.Current.MainWindow.IsLoaded == true)
            {
                // Owner priority is a loaded main window first, then a loaded pwdViewDlg.
                // gMarginWidth is the owner's MaxWidth minus this box's, so isZoomView tests an
                // owner-sized width against the screen; e.g. owner 520 and box 497 give 23.
                this.Owner = Application.Current.MainWindow;
                this.gMarginWidth = Application.Current.MainWindow.MaxWidth - this.MaxWidth;
            }
            else if (null != App.pwdViewDlg)
            {
                if (App.pwdViewDlg.IsLoaded == true)
                {
                    this.Owner = App.pwdViewDlg;
                    this.gMarginWidth = App.pwdViewDlg.MaxWidth - this.MaxWidth;
                }
                else
                {
                    // With no loaded owner the box gets a taskbar entry and a zero margin, so the
                    // zoom check uses only its own MaxWidth.
                    this.ShowInTaskbar = true;         //  오류창이 윈도우 Scale 표시를 하기 위함
                    this.gMarginWidth = 0;                  
                }
            }
            else
            {
                this.gMarginWidth = 0;
                this.ShowInTaskbar = true;
            }
            LogHelper.Write("gMarginWidth = {0}", this.gMarginWidth);

            // Dragging the MoveFlag element moves the whole window. DragMove throws
            // InvalidOperationException when the left button is no longer down; that case is only
            // logged.
            MoveFlag.MouseLeftButtonDown += delegate(object sender, MouseButtonEventArgs e)
            {
                try
                {
                    this.DragMove();
                    e.Handled = true;
                }
                catch (System.InvalidOperationException)
                {
                    LogHelper.Write("InvalidOperationException from DragMove in TSSMessageBox.");
                }
            };

            // One handler serves touch down, enter and move. Marking them handled on the window
            // ends their routing and keeps WPF from promoting these touches to mouse events.
            AddHandler(TouchDownEvent, new EventHandler<TouchEventArgs>(MainWindow_TouchDown));
            AddHandler(TouchEnterEvent, new EventHandler<TouchEventArgs>(MainWindow_TouchDown));
            AddHandler(TouchMoveEvent, new EventHandler<TouchEventArgs>(MainWindow_TouchDown));

            //  All Close Button eter
            btnClose.Click += delegate(object sender, RoutedEventArgs e) 
            {
                // The close button always reports false. Setting DialogResult needs the box to be
                // shown with ShowDialog, where it also closes the window.
                DialogResult = false;
                Close();
            };
                        
            MessageText.Text = strMessageText.Trim();

            // IsOkBtn shows only OK (true). IsYesNoBtn shows Yes (true) and No (false). Any other
            // value leaves visibility unchanged and wires only OK to true.
            switch (btnType)
            {
                case MsgBoxButtonType.IsOkBtn:
                    btnYes.Visibility = Visibility.Collapsed;
                    btnNo.Visibility = Visibility.Collapsed;
                    btnOk.Visibility = Visibility.Visible;
                    btnOk.Focus();
                    btnOk.Click += delegate(object sender, RoutedEventArgs e) { DialogResult = true; };

                    break;
                case MsgBoxButtonType.IsYesNoBtn:
                    btnYes.Visibility = Visibility.Visible;
                    btnNo.Visibility = Visibility.Visible;
                    btnOk.Visibility = Visibility.Collapsed;
                    btnYes.Focus();
                    btnNo.Click += delegate(object sender, RoutedEventArgs e) { DialogResult = false; };
                    btnYes.Click += delegate(object sender, RoutedEventArgs e) { DialogResult = true; };
                    
                    break;
                default:
                    btnOk.Click += delegate(object sender, RoutedEventArgs e) { DialogResult = true; };
                    btnOk.Focus();
                    break;
            }

            // Question, Warning and Error each show one icon panel and collapse the other two;
            // None or any other value collapses all three.
            switch (imageType)
            {
                case MsgBoxImageType.Question:
                    MessageImgPanelQuestion.Visibility = Visibility.Visible;
                    MessageImgPanelWarning.Visibility = Visibility.Collapsed;
                    MessageImgPanelError.Visibility = Visibility.Collapsed;
                    break;
                case MsgBoxImageType.Warning:
                    MessageImgPanelQuestion.Visibility = Visibility.Collapsed;
                    MessageImgPanelWarning.Visibility = Visibility.Visible;
                    MessageImgPanelError.Visibility = Visibility.Collapsed;
                    break;
                case MsgBoxImageType.Error:
                    MessageImgPanelQuestion.Visibility = Visibility.Collapsed;
                    MessageImgPanelError.Visibility = Visibility.Visible;
                    MessageImgPanelWarning.Visibility = Visibility.Collapsed;
                    break;

                default:
                    MessageImgPanelQuestion.Visibility = Visibility.Collapsed;
                    MessageImgPanelWarning.Visibility = Visibility.Collapsed;
                    MessageImgPanelError.Visibility = Visibility.Collapsed;
                    break;
            }
        }

        protected void MainWindow_TouchDown(object sender, TouchEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Sets the height from the measured text, so it needs ActualHeight from a finished layout.
        /// The value is Height + text + title + 16 − 54, but never below MinHeight; e.g. Height
        /// 200, text 60 and title 20 give 242, and a MinHeight of 250 wins. The viewbox and the
        /// window both take it as Height and MaxHeight, which later sizing scales.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            double maxHeight = 0;
            if(this.MinHeight > (this.Height + (MessageText.ActualHeight + MessageTitle.ActualHeight + 16.0 - 54)))
            {
                myViewbox.MaxHeight = maxHeight = this.MinHeight;
                myViewbox.Height = maxHeight;
                this.MaxHeight = maxHeight;
                this.Height = maxHeight;
            }
            else
            {
                myViewbox.MaxHeight = maxHeight = this.Height + (MessageText.ActualHeight + MessageTitle.ActualHeight + 16.0 - 54);
                myViewbox.Height = maxHeight;
                this.MaxHeight = maxHeight;
                this.Height = maxHeight;
            }

            LogHelper.Write("MSG: Max Height={0}", this.MaxHeight);
            // Positioning reads the final MaxHeight, so it must come after the height is fixed.
            InitWindowsPosition();
        }

        /// <summary>
        /// HWND호출
        ///     1. 창이 최대화 상태에서 작업 표시줄 표시가 자동숨김되는 경우
        ///     2. 창 해상도가 변경되는 경우
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            // The hook is added after base initialization, once the window handle exists.
            base.OnSourceInitialized(e);
            HwndSource hs = PresentationSource.FromVisual(this) as HwndSource;
            hs.AddHook(new HwndSourceHook(WndProc));
        }

        /// <summary>
        /// HWND 메시지 훅 처리
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Display and setting changes resize and recenter the box and are marked handled, so
            // later hooks and default processing skip them. A system command while minimized
            // restores to Normal and recenters; it is not marked handled, so it still runs. Zero
            // is returned in every case.
            Win32Type.EnumMessage msgEnm = (Win32Type.EnumMessage)msg;

            switch (msgEnm)
            {
                case Win32Type.EnumMessage.Enum_WM_DISPLAYCHANGE:
                    {
                        LogHelper.Write("MSG:EnumMessage.Enum_WM_DISPLAYCHANGE");

                        UpdateWindowsPosition();
                    }
                    handled = true;
                    break;

                case Win32Type.EnumMessage.Enum_WM_SETTINGCHANGE:
                    {
                        LogHelper.Write("MSG:EnumMessage.Enum_WM_SETTINGCHANGE");
                        UpdateWindowsPosition();
                    }
                    handled = true;
                    break;
                case Win32Type.EnumMessage.Enum_WM_SYSCOMMAND:
                    {
                        LogHelper.Write("MSG:EnumMessage.Enum_WM_SYSCOMMAND");

                        //  window 창으로 최대화 버튼을 누를때는 무시하고 작업 표시줄을 누르면 최대화 실행 OS 기본 설계 방식
                        if (WindowState == System.Windows.WindowState.Minimized)
                        {
                            WindowState = System.Windows.WindowState.Normal;
                            UpdateWindowsPosition();
                        }
                        
                    }
                    break;
                default:
                    break;
            } // Switch Exit

            return IntPtr.Zero;

        }

        /// <summary>
        /// Maximizing is undone at once, keeping the box at its computed size.
        /// </summary>
        private void Window_StateChanged(object sender, EventArgs e)
        {
            if (WindowState == WindowState.Maximized)
            {
                WindowState = System.Windows.WindowState.Normal;
            }
        }

        /// <summary>
        /// Makes the process DPI aware, reads the screen's horizontal pixels per logical inch, and
        /// divides by 96 to get the scale; e.g. 144 gives 1.5. The device context is released after
        /// the read.
        /// </summary>
        private void GetDisplayDPI(ref double dDPI)
        {
            Win32Type.SetProcessDPIAware();
            IntPtr dc = Win32Type.GetDC(IntPtr.Zero);
            dDPI = Win32Type.GetDeviceCaps(dc, Win32Type.LOGPIXELSX);
            Win32Type.ReleaseDC(IntPtr.Zero, dc);
            dDPI /= 96;

            LogHelper.Write("MSG:DPI = {0}", dDPI);
        }

        //  Full Screen : System.Windows.Forms.Screen.PrimaryScreen.Bounds;
        //  Work Area   : System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
        private void GetCurWorkArea(ref System.Drawing.Rectangle workAreaRect)
        {
            // The screen is found from the process main window handle, not this box's, and
            // WorkingArea is given in pixels without the taskbar.
            workAreaRect = System.Windows.Forms.Screen.FromHandle(Process.GetCurrentProcess().MainWindowHandle).WorkingArea;
        }

        /// <summary>
        /// Returns true only when width, height, left or top moved by more than 1 px.
        /// </summary>
        private bool isWorkAreaChanged(System.Drawing.Rectangle lastWorkArea, System.Drawing.Rectangle currWorkArea)
        {
            // Any one of the four values differing by 2 or more counts as a change. Example: width
            // 1920 to 1919 with the same origin gives false; 1920 to 1880 gives true.
            bool bRet = false;
            double dWidth = 0, dHeight = 0, dLeft = 0, dTop = 0;

            LogHelper.Write("MSG:isWorkAreaChanged():    Last Work Area : Width={0}, Height={1}, Left={2}, Top={3}", lastWorkArea.Width, lastWorkArea.Height, lastWorkArea.Left, lastWorkArea.Top);
            LogHelper.Write("MSG:isWorkAreaChanged(): Current Work Area : Width={0}, Height={1}, Left={2}, Top={3}", currWorkArea.Width, currWorkArea.Height, currWorkArea.Left, currWorkArea.Top);

            dWidth = lastWorkArea.Width - currWorkArea.Width;
            dHeight = lastWorkArea.Height - currWorkArea.Height;
            dLeft = lastWorkArea.Left - currWorkArea.Left;
            dTop = lastWorkArea.Top - currWorkArea.Top;

            if ((Math.Abs(dWidth) <= 1) && (Math.Abs(dHeight) <= 1) && (Math.Abs(dLeft) <= 1) && (Math.Abs(dTop) <= 1))
            {
                bRet = false;
            }
            else
            {
                bRet = true;
            }

            LogHelper.Write("MSG:Work Area Changed: {0}", bRet);

            return bRet;
        }

        /// <summary>
        /// Returns true with a shrink rate when the box width plus gMarginWidth, scaled by DPI,
        /// exceeds the work area width; otherwise it returns false and 0. The rate is the overflow
        /// plus 40 px over the scaled width. Example: MaxWidth 480, margin 20 and DPI 1.5 give 750;
        /// a work area 700 wide gives (750 − 700 + 40) / 750 = 0.12, so sizes become 88 percent.
        /// Only width is tested; callers scale height by the same rate.
        /// </summary>
        private bool isZoomView(System.Drawing.Rectangle workArea, double dDPI, ref double zoomRate)
        {
            bool bRet = false;
            double dTmpRate = 0.0;

            //  DPI Scale에 의한 WorkArea의 변경
            zoomRate = 0.0;
            LogHelper.Write("MSG:WorkArea / dpi({0}) : width={1}, height={2}", dDPI, workArea.Width / dDPI, workArea.Height / dDPI);

            LogHelper.Write("MSG:MarginWidth = {0}", this.gMarginWidth);

            if ((this.MaxWidth + gMarginWidth) * dDPI > workArea.Width)
            {
                dTmpRate = ((this.MaxWidth + gMarginWidth) * dDPI - workArea.Width + 40) / ((this.MaxWidth + gMarginWidth) * dDPI);
                bRet = true;
            }

            zoomRate = dTmpRate;
            LogHelper.Write("MSG:Zoom View ({0}): zoomRate = {1}", bRet, zoomRate);

            return bRet;
        }


        //  TSSMessageBox 허상의 박스에서 Update 하는 개념으로 해야함으로 Width, MinWidth를 추가하면 비정상 Update됨
        private void InitWindowsPosition()
        {
            // Stores the DPI scale in Win32Type.dDpi and the work area in gLastWorkArea for
            // UpdateWindowsPosition. When zoom is needed, the viewbox and window take the scaled
            // size as both minimum and current value and are centered; otherwise size and position
            // stay as they are.
            double dZoomRate = 0;

            GetDisplayDPI(ref Win32Type.dDpi);
            GetCurWorkArea(ref this.gLastWorkArea);

            LogHelper.Write("MSG:InitWindowsPosition():  Last Work Area : Width={0}, Height={1}, Left={2}, Top={3}", this.gLastWorkArea.Width, this.gLastWorkArea.Height, this.gLastWorkArea.Left, this.gLastWorkArea.Top);

            if (isZoomView(this.gLastWorkArea, Win32Type.dDpi, ref dZoomRate))
            {
                //  ViewBox 자체 유저컨트롤 메시지 박스에 대한 크기 설정
                this.myViewbox.MinWidth = this.MaxWidth * (1 - dZoomRate);  //  ViewBox 경계로 최소 크기 값과 동일하게 사용하게 한다.
                this.myViewbox.Width = this.MaxWidth * (1 - dZoomRate);     //  ViewBox의 경계 크기
                this.myViewbox.MinHeight = this.MaxHeight * (1 - dZoomRate);
                this.myViewbox.Height = this.MaxHeight * (1 - dZoomRate);

                //  Message 창에 대한 크기 고정
                this.MinWidth = this.MaxWidth * (1 - dZoomRate);
                this.Width = this.MaxWidth * (1 - dZoomRate);
                this.MinHeight = this.MaxHeight * (1 - dZoomRate);
                this.Height = this.MaxHeight * (1 - dZoomRate);

                // The work area is in pixels, so dividing by dDpi converts it to WPF units before
                // centering. Example: Top 0, Height 1040, DPI 1.5 and MinHeight 200 give (693.3 −
                // 200) / 2 ≈ 246.7.
                this.Top = (double)this.gLastWorkArea.Top / Win32Type.dDpi + (((double)this.gLastWorkArea.Height / Win32Type.dDpi - this.MinHeight) / 2);
                this.Left = (double)this.gLastWorkArea.Left / Win32Type.dDpi + (((double)this.gLastWorkArea.Width / Win32Type.dDpi - this.MinWidth) / 2);

            }

            LogHelper.Write("MSG:InitWindowsPosition(): Message Box Viewbox  : " +
                "Width={0}, Height={1},  MinWidth={2}, MinHeight={3}",
                myViewbox.Width, myViewbox.Height,
                myViewbox.MinWidth, myViewbox.MinHeight);

            LogHelper.Write("MSG:InitWindowsPosition(): Message Box Windows: Width={0}, Height={1}, Left={2}, Top={3}", Width, Height, Left, Top);
        }

        /// <summary>
        /// 윈도우 크기 변경시 처리사항
        /// </summary>
        private void UpdateWindowsPosition()
        {
            // Changes nothing unless the work area moved by more than 1 px. Unlike
            // InitWindowsPosition, it also restores the full MaxWidth and MaxHeight size when no
            // zoom is needed, and it recenters after every change. It reuses the DPI stored at
            // init instead of reading it again.
            double dZoomRate = 0;
            System.Drawing.Rectangle wrkArea = new System.Drawing.Rectangle();

            GetCurWorkArea(ref wrkArea);

            LogHelper.Write("MSG: Window Status={0}", WindowState.ToString());
            LogHelper.Write("MSG:UpdateWindowsPosition(): Current Work Area : Width={0}, Height={1}, Left={2}, Top={3}", wrkArea.Width, wrkArea.Height, wrkArea.Left, wrkArea.Top);

            if (isWorkAreaChanged(this.gLastWorkArea, wrkArea))
            {
                // Storing the new area first makes repeated messages for the same change compare
                // equal next time.
                this.gLastWorkArea = wrkArea;

                if (isZoomView(wrkArea, Win32Type.dDpi, ref dZoomRate))
                {
                    //  ViewBox 자체 유저컨트롤 메시지 박스에 대한 크기 설정
                    this.myViewbox.MinWidth = this.MaxWidth * (1 - dZoomRate);
                    this.myViewbox.Width = this.MaxWidth * (1 - dZoomRate);
                    this.myViewbox.MinHeight = this.MaxHeight * (1 - dZoomRate);
                    this.myViewbox.Height = this.MaxHeight * (1 - dZoomRate);

                    //  Message 창에 대한 크기 고정
                    this.MinWidth = this.MaxWidth * (1 - dZoomRate);
                    this.Width = this.MaxWidth * (1 - dZoomRate);
                    this.MinHeight = this.MaxHeight * (1 - dZoomRate);
                    this.Height = this.MaxHeight * (1 - dZoomRate);
                }
                else
                {
                    //  ViewBox 자체 유저컨트롤 메시지 박스에 대한 크기 설정
                    this.myViewbox.Width = this.MaxWidth;
                    this.myViewbox.MinWidth = this.MaxWidth;
                    this.myViewbox.Height = this.MaxHeight;
                    this.myViewbox.MinHeight = this.MaxHeight;

                    //  Message 창에 대한 크기 고정
                    this.Width = this.MaxWidth;
                    this.MinWidth = this.MaxWidth;
                    this.Height = this.MaxHeight;
                    this.MinHeight = this.MaxHeight;
                }

                this.Top = (double)wrkArea.Top / Win32Type.dDpi + (((double)wrkArea.Height / Win32Type.dDpi - this.MinHeight) / 2);
                this.Left = (double)wrkArea.Left / Win32Type.dDpi + (((double)wrkArea.Width / Win32Type.dDpi - this.MinWidth) / 2);

                //  강제 Re-Draw
                this.MaxWidth += 1;
                this.Width += 1;
                this.Width -= 1;
                this.MaxWidth -= 1;
            }

            LogHelper.Write("MSG:UpdateWindowsPosition(): Message Box Viewbox  : " +
                "Width={0}, Height={1},  MinWidth={2}, MinHeight={3}",
                myViewbox.Width, myViewbox.Height, 
                myViewbox.MinWidth, myViewbox.MinHeight);

            LogHelper.Write("MSG:UpdateWindowsPosition(): Message Box Windows  : " + 
                "Width={0}, Height={1}, Left={2}, Top={3}",
                Width, Height, Left, Top);


        }
    }
}
