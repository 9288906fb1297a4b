/*
 * When the boot priority list's selection is cleared, the handler puts back the last index it
 * recorded; any other selection change is recorded as that index.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace LanvoLor.View
{
    public partial class BootControl : UserControl
    {
        /// <summary>
        /// Starts at -1, so a clear before any selection has been made restores -1.
        /// </summary>
        int BootProrityListBoxLastSelectdIndex = -1;

        public BootControl()
        {
            InitializeComponent();
            this.BootProrityListBox.SelectionChanged += delegate(object sender, SelectionChangedEventArgs e)
                {
                    if (-1 == this.BootProrityListBox.SelectedIndex)
                    {
                        this.BootProrityListBox.SelectedIndex = this.BootProrityListBoxLastSelectdIndex;
                    }
                    else
                    {
                        this.BootProrityListBoxLastSelectdIndex = this.BootProrityListBox.SelectedIndex;
                    }
                };
        }
    }
}
