using System.Windows.Controls;

namespace LanvoLor.View
{
    /// <summary>
    /// The HDD Accelerator tab; HDDAcceleratorViewModel creates it with itself as DataContext.
    /// </summary>
    public partial class HDDAcceleratorControl : UserControl
    {
        public HDDAcceleratorControl()
        {
            InitializeComponent();
        }
    }
}
