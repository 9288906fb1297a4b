/*
 * Code-behind for a WPF user control with no logic of its own; its content and behavior come
 * entirely from the paired XAML markup.
 */
using System.Windows.Interop;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using LanvoLor.Common;
using LanvoLor.ViewModel;
using LanvoLor.Model;

namespace LanvoLor.View
{
    /// <summary>
    /// USBControl.xaml の相互作用ロジック
    /// </summary>

    public partial class USBControl : UserControl  
    {
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public USBControl()        
        {

            // Builds the control's element tree from that markup.
            InitializeComponent();

        }
        #endregion

    }


}
