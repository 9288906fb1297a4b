/*
 * Shows the keyboard settings view and, when a registry value marks the machine as the dock
 * station type without a cradle, logs that and replaces the dock station description with a
 * resource string.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using ZenveLia;

namespace LanvoLor.View
{
    /// <summary>
    /// Interaction logic for KeyboardControl.xaml
    /// </summary>
    public partial class KeyboardControl: UserControl
    {
        private enum DockStationDescriptionType { DOCK_STATION_DESCRIPTION_NORMAL = 1, DOCK_STATION_DESCRIPTION_WITHOUT_CRADLE = 2 }
        public KeyboardControl()
        {
            InitializeComponent();
            if (IsAltairTXType())
                ChangeDockStationDescription();
        }

        private void ChangeDockStationDescription()
        {
            LogHelper.Write("This module supports Fn + E.");
            this.Dock_Station_Description.Text = (string)this.FindResource("Keyboard_Dock_Station_Des_Altair_TX");
        }

        private bool IsAltairTXType()
        {
            object value = Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\Solvimex\\SystemSetting\\Keyboard", "DockStationNotifyType", 0);
            // GetValue returns null for a missing key and the given 0 for a missing value; those,
            // like any non-int value, become 0, which matches neither named member.
            DockStationDescriptionType type = value is int ? (DockStationDescriptionType)(int)value : (DockStationDescriptionType)0;
            return type == DockStationDescriptionType.DOCK_STATION_DESCRIPTION_WITHOUT_CRADLE;
        }
    }
}
