/*
 * Keeps a window that holds a WebBrowser placed over a target element of another window. The
 * constructor subscribes to the owner's LocationChanged and the target's SizeChanged, and both
 * lead to OnSizeLocationChanged. That method scales the target's offset and size, converts them to
 * physical pixels and screen coordinates, and moves the native window with MoveWindow. The window
 * is shown only once the owner is visible, and closing it also closes the owner.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Navigation;

namespace TSleepInfo
{
    /// <summary>
    /// WebBrowserOverlay.xaml の相互作用ロジック
    /// </summary>
    public partial class WebBrowserOverlay : Window
	{
		public WebBrowserOverlay(FrameworkElement placementTarget)
		{
			this.InitializeComponent();

			// _placementTarget and owner are static, so all instances share them and the most
			// recent constructor call sets both.
			_placementTarget = placementTarget;

			#region オーナーウィンドウの位置、サイズが変わったら、本ウィンドウの位置、サイズを変更する。
			// オーナーウィンドウの取得
			owner = System.Windows.Window.GetWindow(placementTarget);

			// オーナーウィンドウの位置が変わったら、本ウィンドウの位置を変更する。
			owner.LocationChanged += (object sender, EventArgs e) =>
			{
				if (owner.IsVisible)
				{
					OnSizeLocationChanged();
				}
			};
			
			// 配置先要素のサイズが変わったら、本ウィンドウのサイズを変更する。
			_placementTarget.SizeChanged += (object sender, System.Windows.SizeChangedEventArgs e) =>
			{
				OnSizeLocationChanged();
			};
			#endregion
			
			// Owner is assigned right before Show, so the window is never shown without an owner.
			if (owner.IsVisible)
			{
				this.Owner = owner;
				this.Show();
			}
			else
			{
				// 呼び出し元のウィンドウが非表示なので、呼び出し元のウィンドウとの親子関係はまだ結ばない。
				// 呼び出しウィンドウが可視化されたら、親子関係を結ぶ。
				// 尚、可視化されない場合、本ウィンドウは表示されない。
				owner.IsVisibleChanged += (object sender, DependencyPropertyChangedEventArgs e) =>
				{
					if (owner.IsVisible)
					{
						this.Owner = owner;
						this.Show();
					}
				};
			}
		}

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // The owner is closed only if no Closing handler cancelled. The close is queued on the
            // Dispatcher instead of called inside this handler.
            if (!e.Cancel)
            {
                // オーナー（親）ウィンドウがCloseされるのは迷惑なのだが、
                // このウィンドウ自身がCloseをキャンセルできないし、
                // 親のClosing時に、本ウィンドウのClosingをキャンセルしても遅すぎる。。
                // なので、キャンセルされなかったら、親も子Close、という仕様とする。
                // Closingを処理しているときに、親をCloseするのは遅いので、Dispatcherに突っ込む。

                Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.Owner.Close();
                }));
            }
        }
        static public Window owner = null;
		// オーナーのウィンドウのサイズor位置が変わったら呼ぶ関数
		private void OnSizeLocationChanged()
		{
			try
			{
				ZenveLia.LogHelper.Write("Owner={0}", Owner.GetType().ToString());

				// 本ウィンドウのオーナーウィンドウから、見た相対の位置、大きさ
				System.Windows.Point offset = _placementTarget.TranslatePoint(new System.Windows.Point(0, 0), this.Owner);
				// This adds 0 when App.dDpi is 1. With dDpi 1.25 and ActualHeight at half of
				// MaxHeight, 480*0.25*0.5/2 adds 30.
				offset.Y += 480 * (App.dDpi - 1) * (1 - _placementTarget.ActualHeight / _placementTarget.MaxHeight) / 2;
                // X ignores the target's translated position and is always 281 before scaling.
                offset.X = 281; // 帯ボタン共通化でコントローラーの位置が変わるがWebBrowserの位置をかえない
				System.Windows.Point size = new System.Windows.Point(_placementTarget.ActualWidth, _placementTarget.ActualHeight);

				ZenveLia.LogHelper.Write("1: offset.X={0}, offset.Y={1}, size.X={2}, size.Y={3}", offset.X, offset.Y, size.X, size.Y);

				// Both coordinates shrink by the ratio of actual size to maximum size. For
				// example, ActualWidth 640 with MaxWidth 1280 turns X 281 into 140.5. If MaxWidth
				// is left at its default of infinity, X becomes 0.
				offset.X *= _placementTarget.ActualWidth / _placementTarget.MaxWidth;
				offset.Y *= _placementTarget.ActualHeight / _placementTarget.MaxHeight;
				ZenveLia.LogHelper.Write("2: offset.X={0}, offset.Y={1}, size.X={2}, size.Y={3}", offset.X, offset.Y, size.X, size.Y);

				ZenveLia.LogHelper.Write("_placementTarget.ActualWidth={0}, _placementTarget.ActualHeight={1}", _placementTarget.ActualWidth, _placementTarget.ActualHeight);
				ZenveLia.LogHelper.Write("_placementTarget.Width={0}, _placementTarget.Height={1}, ", _placementTarget.Width, _placementTarget.Height);
				ZenveLia.LogHelper.Write("_placementTarget.MaxWidth={0}, _placementTarget.MaxHeight={1},", _placementTarget.MaxWidth, _placementTarget.MaxHeight);
				

				// WPFのDevice Indepent Resolutionが、Windows API（物理ピクセル）の座標に合致するように拡大/縮小する拡大率
				System.Windows.Interop.HwndSource hwndSource = (System.Windows.Interop.HwndSource)System.Windows.PresentationSource.FromVisual(this.Owner);
				// TransformToDevice turns device-independent units into physical pixels, for
				// example multiplying by 1.5 at 144 DPI.
				System.Windows.Media.CompositionTarget compositionTarget = hwndSource.CompositionTarget;

				// 拡大率をかける
				offset = compositionTarget.TransformToDevice.Transform(offset);
				size = compositionTarget.TransformToDevice.Transform(size);
				ZenveLia.LogHelper.Write("3: offset.X={0}, offset.Y={1}, size.X={2}, size.Y={3}", offset.X, offset.Y, size.X, size.Y);


				// オーナーウィンドウから見た相対位置を、スクリーンから見た絶対位置に変換する
				Win32.POINT screenLocation = new Win32.POINT(offset);
				// ClientToScreen converts the offset, which is relative to the owner's client
				// area, into screen coordinates. The size needs no such conversion.
				Win32.ClientToScreen(hwndSource.Handle, ref screenLocation);
				// 大きさも変換する
				Win32.POINT screenSize = new Win32.POINT(size);
				
				ZenveLia.LogHelper.Write("screenLocation.X={0}, screenLocation.Y={1}, screenSize.X={2}, screenSize.Y={3}", screenLocation.X, screenLocation.Y, screenSize.X, screenSize.Y);

				// 位置、サイズを適用する
				Win32.MoveWindow(((System.Windows.Interop.HwndSource)System.Windows.PresentationSource.FromVisual(this)).Handle, screenLocation.X, screenLocation.Y, screenSize.X, screenSize.Y, true);
			}
			catch(Exception)
			{

			}
		}

        static System.Windows.FrameworkElement _placementTarget;

        public System.Windows.Controls.WebBrowser WebBrowser
        {
            get
            {
                return _wb;
            }
        }

        private void _wb_Loaded(object sender, RoutedEventArgs e)
        {
            // The browser is made visible only after it has loaded.
            _wb.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Only the first navigation passes. Later navigations are cancelled until this flag is set
        /// back to true.
        /// </summary>
        public bool isFirstNavigating = true;
        private void _wb_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            if (isFirstNavigating == false)
            {
                e.Cancel = true;
            }
            else
            {
                isFirstNavigating = false;
            }
        }
    }


}
