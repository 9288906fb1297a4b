using System.Windows.Controls;

namespace LanvoLor.View
{
    /// <summary>
    /// The ODD Tray Lock tab; ODDTrayLockViewModel creates it with itself as DataContext.
    /// </summary>
    public partial class ODDTrayLockControl : UserControl
    {
        public ODDTrayLockControl()
        {
            InitializeComponent();
        }
    }
}
