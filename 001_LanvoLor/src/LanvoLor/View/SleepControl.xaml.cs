/*
 * Shows the system battery level in a progress bar and keeps two text blocks, a value and a
 * description, lined up with the bar's current position. While the control is loaded and the
 * battery item is not hidden, a one-second System.Timers.Timer asks SleepChargeViewModel to
 * re-read system power. Whenever the bar's value changes while loaded, RefreshPowerTextMargin
 * recomputes the left margins of both text blocks. The _IsShowing flag is set in Loaded and
 * cleared in Unloaded, and gates that repositioning.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Timers;
using LanvoLor.ViewModel;
using EltaLin;

namespace LanvoLor.View
{
    /// <summary>
    /// SleepControl.xaml 的互動邏輯
    /// </summary>
    public partial class SleepControl : UserControl
    {
        /// <summary>
        /// Elapsed is raised on a thread-pool thread because no SynchronizingObject is set, so the
        /// handler does not run on the UI thread.
        /// </summary>
        private System.Timers.Timer _BatteryTimer;
        private bool _IsShowing;

        public SleepControl()
        {
            _IsShowing = false;

            InitializeComponent();

            //設定計時器
            _BatteryTimer = new System.Timers.Timer();
            _BatteryTimer.Elapsed += new ElapsedEventHandler(_BatteryTimer_Elapsed);
            // Fires every 1000 ms and keeps repeating until Stop is called, because AutoReset is
            // true.
            _BatteryTimer.Interval = 1000;
            _BatteryTimer.AutoReset = true;

            //事件
            this.Loaded += (sender, e) =>
            {
                _IsShowing = true;
                // Load and unload use the same support test, so every Start has a matching Stop
                // and the timer never runs for a hidden battery item.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != SleepChargeViewModel.Instance.InfoModel.ItemSleepChargeBatterySupport)
                {
                    _BatteryTimer.Start();
                    // Positions the text right away instead of waiting for the first value change.
                    RefreshPowerTextMargin();
                }
            };

            this.Unloaded += (sender, e) =>
            {
                _IsShowing = false;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != SleepChargeViewModel.Instance.InfoModel.ItemSleepChargeBatterySupport)
                {
                    _BatteryTimer.Stop();
                }
            };

            this.BatteryProgressBar.ValueChanged += (sender, e) =>
            {
                // Value changes that arrive while the control is not loaded are ignored.
                if (_IsShowing)
                {
                    this.RefreshPowerTextMargin();
                }
            };
        }

        /// <summary>
        /// 重新調整電力顯示在System Power Progressbar的正確位置
        /// </summary>
        private void RefreshPowerTextMargin()
        {
            double BatteryRangeValue = 0;
            double BatteryStepValue = 0;

            // The +1 turns the range into a count of values, so Minimum 0 and Maximum 100 give 101
            // steps; a bar 202 wide then gives a step of 2.
            BatteryRangeValue = this.BatteryProgressBar.Maximum - this.BatteryProgressBar.Minimum + 1;
            BatteryStepValue = this.BatteryProgressBar.ActualWidth / BatteryRangeValue;

            System.Windows.Thickness thick = this.TextBlock_PowerValue.Margin;
            // Forces a layout pass so the text block's ActualWidth matches its current text before
            // it is used to centre the block.
            this.TextBlock_PowerValue.UpdateLayout();

            // The text is centred on the value's position and pushed back inside the right edge if
            // it would overflow. With step 2, width 202, text width 20: value 50 gives 2*49-10 =
            // 88, and 88+20 = 108 fits, so Left is 88; value 100 gives 188, and 188+20 = 208 >
            // 202, so Left becomes 202-20 = 182.
            thick.Left = ((BatteryStepValue * (this.BatteryProgressBar.Value - 1)) - (this.TextBlock_PowerValue.ActualWidth / 2))
                        + this.TextBlock_PowerValue.ActualWidth > this.BatteryProgressBar.ActualWidth ?
                            this.BatteryProgressBar.ActualWidth - this.TextBlock_PowerValue.ActualWidth : (BatteryStepValue * (this.BatteryProgressBar.Value - 1)) - (this.TextBlock_PowerValue.ActualWidth / 2);

            // Keeps the text from running past the left edge, e.g. value 0 gives 2*(-1)-10 = -12,
            // which is clamped to 0; a NaN result is also reset to 0.
            if (thick.Left < 0 || Double.IsNaN(thick.Left))
            {
                thick.Left = 0;
            }

            this.TextBlock_PowerValue.Margin = thick;

            thick = this.TextBlock_PowerDes.Margin;
            // The description block uses the same centring and right-edge rule, computed from its
            // own width.
            thick.Left = ((BatteryStepValue * (this.BatteryProgressBar.Value - 1)) - (this.TextBlock_PowerDes.ActualWidth / 2))
                        + this.TextBlock_PowerDes.ActualWidth > this.BatteryProgressBar.ActualWidth ?
                            this.BatteryProgressBar.ActualWidth - this.TextBlock_PowerDes.ActualWidth : (BatteryStepValue * (this.BatteryProgressBar.Value - 1)) - (this.TextBlock_PowerDes.ActualWidth / 2);

            if (thick.Left < 0 || Double.IsNaN(thick.Left))
            {
                thick.Left = 0;
            }

            this.TextBlock_PowerDes.Margin = thick;
        }

        /// <summary>
        /// 時間到，重新讀取系統電力
        /// </summary>
        private void _BatteryTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on the timer's thread every second while the timer is started.
            SleepChargeViewModel.Instance.RefreshSystemPower();
        }
    }
}
