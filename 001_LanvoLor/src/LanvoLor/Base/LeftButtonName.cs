/*
 * Holds the localized tab captions as static strings, each read from the WPF application resources
 * by key and cast to string.
 */
using System.Windows;

namespace LanvoLor.Base
{
    public class LeftButtonName
    {
        /// <summary>
        /// Does nothing; every member is static, so no instance is ever needed to read a caption.
        /// </summary>
        public LeftButtonName()
        {
        }

        /// <summary>
        /// These initializers run once, when the type is initialized, so later changes to the
        /// resource dictionary are not reflected; they also need Application.Current, and a missing
        /// or non-string resource fails the type initialization with a TypeInitializationException.
        /// </summary>
        public static string General = (string)Application.Current.FindResource("General_Tab_Name");
        public static string SleepChargeMusic = (string)Application.Current.FindResource("Sleep_Tab_Name");
        public static string ButtonSetting = (string)Application.Current.FindResource("Button_Tab_Name");
        public static string HDDProtection = (string)Application.Current.FindResource("HDD_Tab_Name");
        public static string Display = (string)Application.Current.FindResource("Display_Tab_Name");
        public static string CPU = (string)Application.Current.FindResource("CPU_Tab_Name");
        public static string Keyboard = (string)Application.Current.FindResource("Keyboard_Tab_Name");
        public static string FunctionKey = (string)Application.Current.FindResource("FunctionKey_Tab_Name");
        public static string Boot = (string)Application.Current.FindResource("Boot_Tab_Name");
        public static string USB = (string)Application.Current.FindResource("USB_Tab_Name");
        public static string SATA = (string)Application.Current.FindResource("SATA_Tab_Name");
        public static string LAN = (string)Application.Current.FindResource("LAN_Tab_Name");
        public static string ODDTrayLock = (string)Application.Current.FindResource("ODD_Tab_Name");
        public static string Undock = (string)Application.Current.FindResource("Undock_Tab_Name");
        public static string Advanced = (string)Application.Current.FindResource("Advanced_Tab_Name");
        public static string HDDAccelerator = (string)Application.Current.FindResource("HDDAccelerator_Tab_Name");
        public static string TRCM = (string)Application.Current.FindResource("TRCM_Tab_Name");
        
    }
}
