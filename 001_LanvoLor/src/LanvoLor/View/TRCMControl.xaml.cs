using System.Windows.Controls;

namespace LanvoLor.View
{
    /// <summary>
    /// The TRCM tab; TRCMViewModel creates it with itself as DataContext.
    /// </summary>
    public partial class TRCMControl : UserControl
    {
        public TRCMControl()
        {
            InitializeComponent();
        }
    }
}
