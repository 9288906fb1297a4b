/*
 * WPF user control whose code-behind only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace LanvoLor.View
{
    /// <summary>
    /// UndockControl.xaml 的交互逻辑
    /// </summary>
    public partial class UndockControl : UserControl
    {
        public UndockControl()
        {
            // Builds the paired XAML content; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
