using System.Windows.Controls;

namespace LanvoLor.View
{
    /// <summary>
    /// The Advanced tab; AdvancedViewModel creates it with itself as DataContext.
    /// </summary>
    public partial class AdvancedControl : UserControl
    {
        public AdvancedControl()
        {
            InitializeComponent();
        }
    }
}
