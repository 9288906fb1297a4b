using System.Windows;
using LanvoLor.ViewModel;

namespace LanvoLor
{
    /// <summary>
    /// The program's window: the tabs down the left side, OK, Cancel and Apply below them.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            this.DataContext = MainWindowViewModel.Instance;
        }
    }
}
