using System.Windows.Controls;

namespace LanvoLor.View
{
    /// <summary>
    /// The Function Key tab; FunctionKeyViewModel creates it with itself as DataContext.
    /// </summary>
    public partial class FunctionKeyControl : UserControl
    {
        public FunctionKeyControl()
        {
            InitializeComponent();
        }
    }
}
