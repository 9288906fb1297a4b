/*
 * Code-behind for a WPF user control whose layout comes from its XAML. Beyond loading that markup,
 * it makes sure the external-display combo box has a selection whenever the box's visibility
 * changes, falling back to the first entry.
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
    /// DisplayControl.xaml の相互作用ロジック
    /// </summary>

    public partial class DisplayControl : UserControl  
    {
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DisplayControl()
        {
            // Creates ComboBox_ExternalDisplay, the element that the visibility handler below
            // reads and sets.
            InitializeComponent();
        }
        #endregion

        #region イベント
        /// <summary>
        /// comboboxの表示状態が変わった際に、未選択であれば
        /// 0番目の項目を選択状態にする
        /// </summary>
        private void ComboBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A SelectedIndex of -1 means nothing is selected; an existing choice is kept, so
            // hiding and showing the box never resets the user's pick.
            if (ComboBox_ExternalDisplay.SelectedIndex == -1)
            {
                ComboBox_ExternalDisplay.SelectedIndex = 0;
            }
        }
        #endregion
    }


}
