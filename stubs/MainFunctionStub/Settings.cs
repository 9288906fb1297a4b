// Stand-in for the hardware settings component (the COM server behind EltaLin), not the real
// driver: the settings that the stand-in holds in memory, and the values they start with. The
// starting values are the stand-in's own choice: each item starts at its default, on/off items
// enabled and combos at one of the values they offer. Nothing is kept between runs.

using System;
using System.Collections.Generic;
using EltaLin;

namespace Stubs
{
    /// <summary>
    /// One item read and written through STRUCT_COMMON_ITEM_INFOR. Its support is always Show.
    /// </summary>
    internal sealed class Item
    {
        public int Current;
        public readonly int Default;

        /// <summary>
        /// iSupportTypes: the values that the item's combo offers, as a bit mask. 0 for on/off
        /// items and for combos whose values are not bits (LanvoLor builds those lists itself).
        /// </summary>
        public readonly int Offered;

        public readonly bool NeedReboot;

        public Item(int defaultValue, int offered = 0, bool needReboot = false)
        {
            Current = Default = defaultValue;
            Offered = offered;
            NeedReboot = needReboot;
        }
    }

    /// <summary>A function button's current and default setting.</summary>
    internal sealed class Button
    {
        public STRUCT_FUNCTION_BUTTON_INFO Current;
        public readonly STRUCT_FUNCTION_BUTTON_INFO Default;

        public Button(ENUM_FUNCTION_BUTTON_TYPE name)
        {
            Current = Default = new STRUCT_FUNCTION_BUTTON_INFO
            {
                ButtonName = name,
                ButtonDefaultApp = ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Default,
                strButtonDescription = string.Empty,
                strButtonTargetPath = string.Empty,
                strButtonOption = string.Empty,
            };
        }
    }

    public partial class MainFunctionStub
    {
        private const int Enabled = (int)ENUM_COMMON_ITEM_ENABLE.Item_Enable;

        private readonly Dictionary<ENUM_COMMON_ITEM_TYPE, Item> _items = new Dictionary<ENUM_COMMON_ITEM_TYPE, Item>
        {
            [ENUM_COMMON_ITEM_TYPE.Display_Power_On_Type] = new Item((int)ENUM_DISPLAY_POWERON_TYPE.Display_Auto_Selected, Mask<ENUM_DISPLAY_POWERON_TYPE>()),
            [ENUM_COMMON_ITEM_TYPE.CPUMode_Type] = new Item((int)ENUM_CPUMODE_TYPE.CPUMode_Dynamic_switch, Mask<ENUM_CPUMODE_TYPE>()),
            [ENUM_COMMON_ITEM_TYPE.Keyboard_Special_Function_Type] = new Item((int)ENUM_KEYBOARD_FUNCTION_KEYS_TYPE.Keyboard_Special_Function_Mode, Mask<ENUM_KEYBOARD_FUNCTION_KEYS_TYPE>()),
            [ENUM_COMMON_ITEM_TYPE.Keyboard_Wake_Up_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.Keyboard_Battery_Monitor_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.Keyboard_Dock_Station_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.Keyboard_Backlight_Brightness_Control_Type] = new Item((int)ENUM_KBB_CONTROL_LEVEL_TYPE.Keyboard_Backlight_Brightness_Control_Level_1),
            [ENUM_COMMON_ITEM_TYPE.Keyboard_F12_Key_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.Keyboard_Toast_Notification_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.USB_CDP_Charge_Mode_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.Internal_USB30_Controller_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.Legacy_USB_Emulation_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.Sleep_Charge_Type] = new Item((int)ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Auto, Mask<ENUM_SLEEP_CHARGER_TYPE>()),
            [ENUM_COMMON_ITEM_TYPE.Sleep_Music_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.Sleep_Toast_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.HDD_Protection_Enable_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.HDD_Protection_Message_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.HDD_Protection_Display_Icon_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.HDD_Protection_Level_Battery_Type] = new Item((int)ENUM_HDD_PROTECTION_DETECTION_LEVEL.HDD_Protection_Level_One),
            [ENUM_COMMON_ITEM_TYPE.HDD_Protection_Level_AC_Power_Type] = new Item((int)ENUM_HDD_PROTECTION_DETECTION_LEVEL.HDD_Protection_Level_One),
            [ENUM_COMMON_ITEM_TYPE.HDD_Protection_Level_Tablet_PC_Type] = new Item((int)ENUM_HDD_PROTECTION_DETECTION_LEVEL.HDD_Protection_Level_One),
            [ENUM_COMMON_ITEM_TYPE.HDD_Protection_Raised_AC_Disconnected_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.HDD_Protection_Raised_Lid_Closed_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.Undock_Sleep_Enable_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.LAN_Wakeup_On_LAN_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.LAN_Built_In_LAN_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.SATA_eSATA_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.SATA_Interface_Setting_Type] = new Item((int)ENUM_SATA_TYPE.SATA_INTERFACE_SETTING_Performance, Mask<ENUM_SATA_TYPE>()),
            // The boot settings take effect at the next start, so they ask for a reboot.
            [ENUM_COMMON_ITEM_TYPE.Boot_Speed_Type] = new Item((int)ENUM_BOOT_SPEED_TYPE.BOOT_Speed_Fast, Mask<ENUM_BOOT_SPEED_TYPE>(), true),
            [ENUM_COMMON_ITEM_TYPE.Boot_PanelOpen_PwrOn_Type] = new Item(Enabled, 0, true),
            [ENUM_COMMON_ITEM_TYPE.Boot_USB_Memory_Type] = new Item((int)ENUM_BOOT_USB_HDD_TYPE.BOOT_USB_HDD, Mask<ENUM_BOOT_USB_HDD_TYPE>(), true),
            [ENUM_COMMON_ITEM_TYPE.Boot_Power_On_By_AC_Type] = new Item(Enabled, 0, true),
            [ENUM_COMMON_ITEM_TYPE.Boot_Power_On_Support_Type] = new Item((int)ENUM_PANEL_OPEN_POWER_ON_TYPE.BOOT_Power_On_New_2014_Spec),
            [ENUM_COMMON_ITEM_TYPE.Core_Multi_Processing_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.Web_Camera_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.Power_Button_Lamp_Mode_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.SD_Host_Controller_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.Wireless_WAN_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.Intel_Turbo_Boosts_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.Memory_Speed_Type] = new Item((int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_Performance, Mask<ENUM_MEMORY_SPEED_TYPE>()),
            [ENUM_COMMON_ITEM_TYPE.Critical_Battery_Wakeup_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.Function_Button_Enable_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.Function_Button_Beep_Type] = new Item(Enabled),
            [ENUM_COMMON_ITEM_TYPE.TRCM_Type] = new Item(Enabled),
        };

        /// <summary>The eight boot priority slots; NoDevice ends the list. Boot changes ask for a reboot.</summary>
        private const int BootSlots = 8;
        private static readonly int[] BootPriorityDefault = DefaultBootPriority();
        private int[] _bootPriority = (int[])BootPriorityDefault.Clone();

        /// <summary>Every button that ENUM_FUNCTION_BUTTON_TYPE names, in its order.</summary>
        private readonly List<Button> _buttons = DefaultButtons();

        /// <summary>The applications that a button can start instead of its own function.</summary>
        private static readonly ENUM_FUNCTION_BUTTON_DEFAULT_APP[] DefaultApps =
        {
            ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Display_Output,
            ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Wireless_Display,
            ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Bulletin_Board,
            ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Eco_Utility,
            ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Assist,
            ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Web_Camera,
        };

        private static readonly STRUCT_ODD_TRAY_LOCK_MODE OddTrayLockDefault = new STRUCT_ODD_TRAY_LOCK_MODE
        {
            bIsEnable = 1,
            iLockTime = ENUM_ODD_TRAY_LOCK_TYPE.ODD_Tray_Lock_Time_1,
        };
        private STRUCT_ODD_TRAY_LOCK_MODE _oddTrayLock = OddTrayLockDefault;

        private static readonly STRUCT_SLEEP_CHARGE_BATTERY_MODE SleepChargeBatteryDefault = new STRUCT_SLEEP_CHARGE_BATTERY_MODE
        {
            bIsEnable = 1,
            iBatteryLimit = 10,
        };
        private STRUCT_SLEEP_CHARGE_BATTERY_MODE _sleepChargeBattery = SleepChargeBatteryDefault;

        /// <summary>
        /// The keyboard items' notification settings: two bits per item, at the shifts that
        /// ToastShift gives. The higher bit says that the item has a notification, the lower bit
        /// whether it is on. Every item has one, on by default.
        /// </summary>
        private const uint ToastDefault = 0x3FFF;
        private uint _toast = ToastDefault;

        /// <summary>What the keyboard items report as their state.</summary>
        private readonly Dictionary<ENUM_KEYBOARD_ITEM_TYPE, int> _keyboardStatus = new Dictionary<ENUM_KEYBOARD_ITEM_TYPE, int>
        {
            [ENUM_KEYBOARD_ITEM_TYPE.ITEM_TouchPad] = (int)ENUM_KEYBOARD_ITEM_STATUS_TYPE.Item_Status_On_Enable,
            [ENUM_KEYBOARD_ITEM_TYPE.ITEM_Wireless] = (int)ENUM_KEYBOARD_ITEM_STATUS_TYPE.Item_Status_On_Enable,
            [ENUM_KEYBOARD_ITEM_TYPE.ITEM_NumericOverlay] = (int)ENUM_KEYBOARD_ITEM_STATUS_TYPE.Item_Status_Off_Disable,
            [ENUM_KEYBOARD_ITEM_TYPE.ITEM_CursorOverlay] = (int)ENUM_KEYBOARD_ITEM_STATUS_TYPE.Item_Status_Off_Disable,
            [ENUM_KEYBOARD_ITEM_TYPE.ITEM_Backlight] = (int)ENUM_KEYBOARD_ITEM_STATUS_TYPE.Item_Status_On_Enable,
            [ENUM_KEYBOARD_ITEM_TYPE.ITEM_PowerPlan] = (int)ENUM_KEYBOARD_POWER_PLAN_STATUS_TYPE.PowerPlan_Blanced,
            [ENUM_KEYBOARD_ITEM_TYPE.ITEM_PowerCooling] = (int)ENUM_KEYBOARD_POWER_COOLING_STATUS_TYPE.BALANCED_MODE,
        };

        /// <summary>The disk cache accelerator's cache information; off, with four sizes to choose from.</summary>
        private _THA_CACHE_INFO _cacheInfo = new _THA_CACHE_INFO
        {
            thaCacheInfoHdr = new _THA_CACHE_INFO_HDR { ulReserved = new uint[2] },
            ulCacheSetting = 0,
            ulCacheStatus = 0,
            ulPhyMemCapaMB = 8192,
            ulRecomCapaMB = 1024,
            ulCacheCapaMB = 1024,
            ulComboBoxListCnt = 4,
            ulComboBoxCacheCapaMBList = new uint[] { 512, 1024, 2048, 4096, 0, 0 },
        };

        /// <summary>The OR of an enum's values: the mask of a combo that offers all of them.</summary>
        private static int Mask<T>() where T : struct, Enum
        {
            int mask = 0;
            foreach (T value in Enum.GetValues<T>())
            {
                int number = Convert.ToInt32(value);
                if (number > 0)
                {
                    mask |= number;
                }
            }
            return mask;
        }

        /// <summary>The first eight devices of ENUM_BOOT_PRIORITY_TYPE, in its order.</summary>
        private static int[] DefaultBootPriority()
        {
            List<int> order = new List<int>();
            foreach (ENUM_BOOT_PRIORITY_TYPE device in Enum.GetValues<ENUM_BOOT_PRIORITY_TYPE>())
            {
                if (device != ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_NoDevice && order.Count < BootSlots)
                {
                    order.Add((int)device);
                }
            }
            return order.ToArray();
        }

        private static List<Button> DefaultButtons()
        {
            List<Button> buttons = new List<Button>();
            foreach (ENUM_FUNCTION_BUTTON_TYPE name in Enum.GetValues<ENUM_FUNCTION_BUTTON_TYPE>())
            {
                if (name != ENUM_FUNCTION_BUTTON_TYPE.Function_Button_UNKNOWN)
                {
                    buttons.Add(new Button(name));
                }
            }
            return buttons;
        }
    }
}
