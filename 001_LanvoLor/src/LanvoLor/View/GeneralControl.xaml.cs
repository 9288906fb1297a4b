/*
 * WPF user control code-behind whose constructor just loads the XAML-defined layout.
 */
using System.Windows.Controls;

namespace LanvoLor.View
{
    public partial class GeneralControl : UserControl
    {
        public GeneralControl()
        {
            InitializeComponent();
        }
    }
}
