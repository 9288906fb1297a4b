/*
 * Reloads the HDD protection data each time the control is loaded, then gives the two buttons the
 * same width, taken from whichever is wider.
 */
using System.Windows;
using System.Windows.Controls;
using LanvoLor.View;
using LanvoLor.ViewModel;
using EltaLin;

namespace LanvoLor.View
{
    /// <summary>
    /// HDDProtectionControl.xaml 的互動邏輯
    /// </summary>
    public partial class HDDProtectionControl : UserControl
    {
        public HDDProtectionControl()
        {
            InitializeComponent();
            this.Loaded += (sender, e) =>
            {
                // The Loaded event can fire again whenever the control re-enters the visual tree,
                // so the data is refreshed on every showing, not only on the first.
                HDDProtectionViewModel.Instance.CheckAndReloadData();

                // ActualWidth is only valid after layout, which is why this runs in Loaded; only
                // the narrower button gets an explicit Width.
                if (this.Button_Default.ActualWidth >= this.Button_3D_Viewer.ActualWidth)
                {
                    this.Button_3D_Viewer.Width = this.Button_Default.ActualWidth;
                }
                else
                {
                    this.Button_Default.Width = this.Button_3D_Viewer.ActualWidth;
                }
            };
        }
    }
}
