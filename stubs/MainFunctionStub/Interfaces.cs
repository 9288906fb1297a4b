// Stand-in for the hardware settings component (the COM server behind EltaLin), not the real
// driver: the members of each interface. Get... fills the caller's struct from the settings in
// Settings.cs, Set... stores what it is given, and every tab and item reports Support_Show.
// There is no device behind it: the members that would start a program write a line to the
// log instead, and the one that would notify a service does nothing.

using System;
using System.Runtime.InteropServices;
using EltaLin;

namespace Stubs
{
    public partial class MainFunctionStub
    {
        private const ENUM_COMMON_ITEM_SUPPORT Show = ENUM_COMMON_ITEM_SUPPORT.Support_Show;

        private static readonly string StandInVersion = typeof(MainFunctionStub).Assembly.GetName().Version.ToString();

        #region Common items

        private void Get(ENUM_COMMON_ITEM_TYPE type, ref STRUCT_COMMON_ITEM_INFOR info)
        {
            Item item = _items[type];
            info.ItemType = type;
            info.IsSupport = Show;
            info.CurrentSetting = Setting(item.Current);
            info.DefaultSetting = Setting(item.Default);
            info.iSupportTypes = item.Offered;
            info.bNeedReboot = item.NeedReboot ? 1 : 0;
        }

        private void Set(ENUM_COMMON_ITEM_TYPE type, int value)
        {
            _items[type].Current = value;
        }

        /// <summary>Every member of the union sits at offset 0, so setting one sets them all.</summary>
        private static UNION_COMMON_ITEM_SETTING Setting(int value)
        {
            UNION_COMMON_ITEM_SETTING setting = new UNION_COMMON_ITEM_SETTING();
            setting.TRCMType = (ENUM_COMMON_ITEM_ENABLE)value;
            return setting;
        }

        #endregion

        #region IGeneral

        void IGeneral.GetGeneralBIOSInfoSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;
        void IGeneral.GetGeneralECInfoSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;

        /// <summary>There is no firmware: both versions are the stand-in's own.</summary>
        void IGeneral.GetBiosECVersion(ref STRUCT_BIOS_EC_VERSION_INFOR pItemInfo)
        {
            pItemInfo.strBIOSVersion = StandInVersion;
            pItemInfo.strECVersion = StandInVersion;
        }

        void IGeneral.GetGeneralDefaultButtonSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;
        void IGeneral.GetTabGeneralSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;
        void IGeneral.GetTSSVersionInfo(ref string pstrTSSVersion) => pstrTSSVersion = StandInVersion;

        #endregion

        #region IAdvanced

        void IAdvanced.GetCoreMultiProcessingType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Core_Multi_Processing_Type, ref pItemInfo);
        void IAdvanced.SetCoreMultiProcessingType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Core_Multi_Processing_Type, (int)type);
        void IAdvanced.GetWebCameraType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Web_Camera_Type, ref pItemInfo);
        void IAdvanced.SetWebCameraType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Web_Camera_Type, (int)type);
        /// <summary>The same item as IButtonSetting's power button lamp, which sets it.</summary>
        void IAdvanced.GetAdvancedPowerButtonLampModeType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Power_Button_Lamp_Mode_Type, ref pItemInfo);
        void IAdvanced.GetSDHostControllerType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.SD_Host_Controller_Type, ref pItemInfo);
        void IAdvanced.SetSDHostControllerType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.SD_Host_Controller_Type, (int)type);
        void IAdvanced.GetWirelessWANType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Wireless_WAN_Type, ref pItemInfo);
        void IAdvanced.SetWirelessWANType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Wireless_WAN_Type, (int)type);
        void IAdvanced.GetIntelTurboBoostType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Intel_Turbo_Boosts_Type, ref pItemInfo);
        void IAdvanced.SetIntelTurboBoostType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Intel_Turbo_Boosts_Type, (int)type);
        void IAdvanced.GetMemorySpeedType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Memory_Speed_Type, ref pItemInfo);
        void IAdvanced.SetMemorySpeedType(ENUM_MEMORY_SPEED_TYPE type) => Set(ENUM_COMMON_ITEM_TYPE.Memory_Speed_Type, (int)type);
        void IAdvanced.GetCriticalBatteryWakeupType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Critical_Battery_Wakeup_Type, ref pItemInfo);
        void IAdvanced.SetCriticalBatteryWakeupType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Critical_Battery_Wakeup_Type, (int)type);
        void IAdvanced.GetTabAdvancedSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;

        #endregion

        #region ILAN

        void ILAN.GetWakeupOnLANType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.LAN_Wakeup_On_LAN_Type, ref pItemInfo);
        void ILAN.SetWakeupOnLANType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.LAN_Wakeup_On_LAN_Type, (int)type);
        void ILAN.GetBuiltInLANType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.LAN_Built_In_LAN_Type, ref pItemInfo);
        void ILAN.SetBuiltInLANType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.LAN_Built_In_LAN_Type, (int)type);
        void ILAN.GetTabLANSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;

        #endregion

        #region IBoot

        void IBoot.GetBootSpeedType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Boot_Speed_Type, ref pItemInfo);
        void IBoot.SetBootSpeedType(ENUM_BOOT_SPEED_TYPE type) => Set(ENUM_COMMON_ITEM_TYPE.Boot_Speed_Type, (int)type);
        void IBoot.GetBootPanelOpenPowerOnType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Boot_PanelOpen_PwrOn_Type, ref pItemInfo);
        void IBoot.SetBootPanelOpenPowerOnType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Boot_PanelOpen_PwrOn_Type, (int)type);
        void IBoot.GetBootUSBMemoryType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Boot_USB_Memory_Type, ref pItemInfo);
        void IBoot.SetBootUSBMemoryType(ENUM_BOOT_USB_HDD_TYPE type) => Set(ENUM_COMMON_ITEM_TYPE.Boot_USB_Memory_Type, (int)type);

        /// <summary>Both lists go out as eight slots, padded with NoDevice.</summary>
        void IBoot.GetBootPriorityType(ref STRUCT_BOOT_PRIORITY_INFO pItemInfo)
        {
            pItemInfo.IsSupport = Show;
            pItemInfo.pCurrentBootPrioritySetting = BootSlotsOf(_bootPriority);
            pItemInfo.pDefaultBootPrioritySetting = BootSlotsOf(BootPriorityDefault);
            pItemInfo.bNeedReboot = 1;
        }

        void IBoot.SetBootPriorityType(Array type)
        {
            int[] order = new int[type.Length];
            for (int i = 0; i < order.Length; i++)
            {
                order[i] = Convert.ToInt32(type.GetValue(i));
            }
            _bootPriority = order;
        }

        void IBoot.GetTabBootSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;
        void IBoot.GetBootPowerOnByACType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Boot_Power_On_By_AC_Type, ref pItemInfo);
        void IBoot.SetBootPowerOnByACType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Boot_Power_On_By_AC_Type, (int)type);
        void IBoot.GetBootPanelOpenPowerOnSupportType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Boot_Power_On_Support_Type, ref pItemInfo);

        private static ENUM_BOOT_PRIORITY_TYPE[] BootSlotsOf(int[] order)
        {
            ENUM_BOOT_PRIORITY_TYPE[] slots = new ENUM_BOOT_PRIORITY_TYPE[BootSlots];
            for (int i = 0; i < slots.Length; i++)
            {
                slots[i] = i < order.Length ? (ENUM_BOOT_PRIORITY_TYPE)order[i] : ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_NoDevice;
            }
            return slots;
        }

        #endregion

        #region IButtonSetting

        void IButtonSetting.GetFunctionButtonEnableType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Function_Button_Enable_Type, ref pItemInfo);
        void IButtonSetting.SetFunctionButtonEnableType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Function_Button_Enable_Type, (int)type);
        void IButtonSetting.GetFunctionButtonBeepType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Function_Button_Beep_Type, ref pItemInfo);
        void IButtonSetting.SetFunctionButtonBeepType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Function_Button_Beep_Type, (int)type);
        void IButtonSetting.GetPowerButtonLampType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Power_Button_Lamp_Mode_Type, ref pItemInfo);
        void IButtonSetting.SetPowerButtonLampType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Power_Button_Lamp_Mode_Type, (int)type);

        void IButtonSetting.GetSOLVIMEXButtonSummaryInfo(ref ENUM_COMMON_ITEM_SUPPORT pSupportType,
            ref int piButtonNumbers, ref int piDefaultApps, ref int pbNeedReboot)
        {
            pSupportType = Show;
            piButtonNumbers = _buttons.Count;
            piDefaultApps = DefaultApps.Length;
            pbNeedReboot = 0;
        }

        /// <summary>
        /// Writes up to iButtons structs back to back into each of the caller's two buffers (the
        /// current settings, then the defaults) and the applications into the caller's array.
        /// </summary>
        void IButtonSetting.GetSOLVIMEXButtonType(IntPtr pCurrentButtonsInfo, int iButtons,
            Array pDefaultAppsInfo, IntPtr pDefaultButtonsInfo)
        {
            int size = Marshal.SizeOf<STRUCT_FUNCTION_BUTTON_INFO>();
            for (int i = 0; i < Math.Min(iButtons, _buttons.Count); i++)
            {
                Marshal.StructureToPtr(_buttons[i].Current, pCurrentButtonsInfo + i * size, false);
                Marshal.StructureToPtr(_buttons[i].Default, pDefaultButtonsInfo + i * size, false);
            }
            if (pDefaultAppsInfo == null)
            {
                return;
            }
            Type element = pDefaultAppsInfo.GetType().GetElementType();
            for (int i = 0; i < Math.Min(pDefaultAppsInfo.Length, DefaultApps.Length); i++)
            {
                object app = element.IsEnum
                    ? Enum.ToObject(element, (int)DefaultApps[i])
                    : Convert.ChangeType((int)DefaultApps[i], element);
                pDefaultAppsInfo.SetValue(app, i);
            }
        }

        /// <summary>Stores the given button's setting, or its default when bSetDefault is set.</summary>
        void IButtonSetting.SetSOLVIMEXButtonType(ref STRUCT_FUNCTION_BUTTON_INFO pType)
        {
            ENUM_FUNCTION_BUTTON_TYPE name = pType.ButtonName;
            Button button = _buttons.Find(b => b.Default.ButtonName == name)
                ?? throw new ArgumentException("No such button: " + name);
            STRUCT_FUNCTION_BUTTON_INFO setting = pType.bSetDefault != 0 ? button.Default : pType;
            setting.bSetDefault = 0;
            button.Current = setting;
        }

        void IButtonSetting.GetTabButtonSettingSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;
        void IButtonSetting.LaunchHotkeySetting() { AppendLog("Launch", "Hotkey setting tool"); }

        #endregion

        #region IDisplay

        void IDisplay.GetDisplayPowerOnType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Display_Power_On_Type, ref pItemInfo);
        void IDisplay.SetDisplayPowerOnType(ENUM_DISPLAY_POWERON_TYPE type) => Set(ENUM_COMMON_ITEM_TYPE.Display_Power_On_Type, (int)type);
        void IDisplay.GetTabDisplaySupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;

        #endregion

        #region IHDDProtection

        void IHDDProtection.GetHDDProtectionEnableType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Enable_Type, ref pItemInfo);
        void IHDDProtection.SetHDDProtectionEnableType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Enable_Type, (int)type);
        void IHDDProtection.GetHDDProtectionMessageType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Message_Type, ref pItemInfo);
        void IHDDProtection.SetHDDProtectionMessageType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Message_Type, (int)type);
        void IHDDProtection.GetHDDProtectionDisplayIconType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Display_Icon_Type, ref pItemInfo);
        void IHDDProtection.SetHDDProtectionDisplayIconType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Display_Icon_Type, (int)type);
        void IHDDProtection.GetHDDProtectionLevelBatteryType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Level_Battery_Type, ref pItemInfo);
        void IHDDProtection.SetHDDProtectionLevelBatteryType(ENUM_HDD_PROTECTION_DETECTION_LEVEL type) => Set(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Level_Battery_Type, (int)type);
        void IHDDProtection.GetHDDProtectionLevelACType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Level_AC_Power_Type, ref pItemInfo);
        void IHDDProtection.SetHDDProtectionLevelACType(ENUM_HDD_PROTECTION_DETECTION_LEVEL type) => Set(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Level_AC_Power_Type, (int)type);
        void IHDDProtection.GetHDDProtectionLevelTabletType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Level_Tablet_PC_Type, ref pItemInfo);
        void IHDDProtection.SetHDDProtectionLevelTabletType(ENUM_HDD_PROTECTION_DETECTION_LEVEL type) => Set(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Level_Tablet_PC_Type, (int)type);
        void IHDDProtection.GetHDDProtectionRaisedACDisconnectedType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Raised_AC_Disconnected_Type, ref pItemInfo);
        void IHDDProtection.SetHDDProtectionRaisedACDisconnectedType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Raised_AC_Disconnected_Type, (int)type);
        void IHDDProtection.GetHDDProtectionRaisedLidClosedType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Raised_Lid_Closed_Type, ref pItemInfo);
        void IHDDProtection.SetHDDProtectionRaisedLidClosedType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.HDD_Protection_Raised_Lid_Closed_Type, (int)type);
        void IHDDProtection.GetHDDProtection3DViewerSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;
        void IHDDProtection.LaunchHDDProtection3DViewer() { AppendLog("Launch", "HDD protection 3D viewer"); }
        void IHDDProtection.GetHDDProtectionDefaultSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;
        void IHDDProtection.GetTabHDDProtectionSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;
        /// <summary>There is no service to check: it is reported normal.</summary>
        void IHDDProtection.CheckAndResetHDDService(ref int pbHDDServiceAbnormal) => pbHDDServiceAbnormal = 0;

        #endregion

        #region IODDTrayLock

        void IODDTrayLock.GetODDTrayLockType(ref STRUCT_ODD_TRAY_LOCK_ITEM_INFO pItemInfo)
        {
            pItemInfo.IsSupport = Show;
            pItemInfo.CurrentSetting = _oddTrayLock;
            pItemInfo.DefaultSetting = OddTrayLockDefault;
            pItemInfo.bNeedReboot = 0;
        }

        /// <summary>Stores the given mode, or the default when bSetDefault is set.</summary>
        void IODDTrayLock.SetODDTrayLockType(STRUCT_ODD_TRAY_LOCK_MODE type)
        {
            STRUCT_ODD_TRAY_LOCK_MODE mode = type.bSetDefault != 0 ? OddTrayLockDefault : type;
            mode.bSetDefault = 0;
            _oddTrayLock = mode;
        }

        void IODDTrayLock.GetTabODDTrayLockSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;

        #endregion

        #region IKeyboard

        void IKeyboard.GetKeyboardFunctionKeysType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Keyboard_Special_Function_Type, ref pItemInfo);
        void IKeyboard.SetKeyboardFunctionKeysType(ENUM_KEYBOARD_FUNCTION_KEYS_TYPE type) => Set(ENUM_COMMON_ITEM_TYPE.Keyboard_Special_Function_Type, (int)type);
        void IKeyboard.GetKeyboardWakeUpType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Keyboard_Wake_Up_Type, ref pItemInfo);
        void IKeyboard.SetKeyboardWakeUpType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Keyboard_Wake_Up_Type, (int)type);
        void IKeyboard.GetTabKeyboardSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;
        void IKeyboard.GetKeyboardBatteryType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Keyboard_Battery_Monitor_Type, ref pItemInfo);
        void IKeyboard.SetKeyboardBatteryType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Keyboard_Battery_Monitor_Type, (int)type);
        void IKeyboard.GetKeyboardDockStationType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Keyboard_Dock_Station_Type, ref pItemInfo);
        void IKeyboard.SetKeyboardDockStationType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Keyboard_Dock_Station_Type, (int)type);
        void IKeyboard.GetKBBControlType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Keyboard_Backlight_Brightness_Control_Type, ref pItemInfo);
        void IKeyboard.SetKBBControlType(ENUM_KBB_CONTROL_LEVEL_TYPE type) => Set(ENUM_COMMON_ITEM_TYPE.Keyboard_Backlight_Brightness_Control_Type, (int)type);
        void IKeyboard.GetKeyboardF12KeyType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Keyboard_F12_Key_Type, ref pItemInfo);
        void IKeyboard.SetKeyboardF12KeyType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Keyboard_F12_Key_Type, (int)type);
        void IKeyboard.GetKeyboardToastNotifyType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Keyboard_Toast_Notification_Type, ref pItemInfo);
        void IKeyboard.SetKeyboardToastNotifyType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Keyboard_Toast_Notification_Type, (int)type);

        /// <summary>Sets the lower (on/off) bit of the item's field in the notification settings.</summary>
        void IKeyboard.SetItemToastSettingType(ENUM_KEYBOARD_ITEM_TYPE item, ENUM_COMMON_ITEM_ENABLE type)
        {
            uint bit = 1u << ToastShift(item);
            _toast = type == ENUM_COMMON_ITEM_ENABLE.Item_Enable ? _toast | bit : _toast & ~bit;
        }

        void IKeyboard.GetItemStatusType(ENUM_KEYBOARD_ITEM_TYPE item, ref STRUCT_KB_ITEM_STATUS_INFOR status)
        {
            if (!_keyboardStatus.TryGetValue(item, out int state))
            {
                throw new ArgumentException("No such keyboard item: " + item);
            }
            status.KbItemType = item;
            status.IsSupport = Show;
            status.strTitleDes = item.ToString();
            // Every member of the union sits at offset 0, so setting one sets them all.
            status.StatusType = new UNION_KB_ITEM_STATUS { KB_TouchPadType = (ENUM_KEYBOARD_ITEM_STATUS_TYPE)state };
            status.strStatusDes = item == ENUM_KEYBOARD_ITEM_TYPE.ITEM_PowerPlan ? ((ENUM_KEYBOARD_POWER_PLAN_STATUS_TYPE)state).ToString()
                : item == ENUM_KEYBOARD_ITEM_TYPE.ITEM_PowerCooling ? ((ENUM_KEYBOARD_POWER_COOLING_STATUS_TYPE)state).ToString()
                : ((ENUM_KEYBOARD_ITEM_STATUS_TYPE)state).ToString();
        }

        void IKeyboard.GetAllItemToastSettingType(ref STRUCT_KB_ITEM_TOAST_SETTING_INFOR pItemInfo)
        {
            pItemInfo.dwCurrentSettings = _toast;
            pItemInfo.dwDefaultSettings = ToastDefault;
        }

        /// <summary>Where each item's two bits sit in the notification settings.</summary>
        private static int ToastShift(ENUM_KEYBOARD_ITEM_TYPE item)
        {
            switch (item)
            {
                case ENUM_KEYBOARD_ITEM_TYPE.ITEM_TouchPad: return 0;
                case ENUM_KEYBOARD_ITEM_TYPE.ITEM_PowerPlan: return 2;
                case ENUM_KEYBOARD_ITEM_TYPE.ITEM_Wireless: return 4;
                case ENUM_KEYBOARD_ITEM_TYPE.ITEM_Backlight: return 6;
                case ENUM_KEYBOARD_ITEM_TYPE.ITEM_NumericOverlay: return 8;
                case ENUM_KEYBOARD_ITEM_TYPE.ITEM_CursorOverlay: return 10;
                case ENUM_KEYBOARD_ITEM_TYPE.ITEM_PowerCooling: return 12;
                default: throw new ArgumentException("No such keyboard item: " + item);
            }
        }

        #endregion

        #region ICPUMode

        void ICPUMode.GetCPUModeType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.CPUMode_Type, ref pItemInfo);
        void ICPUMode.SetCPUModeType(ENUM_CPUMODE_TYPE type) => Set(ENUM_COMMON_ITEM_TYPE.CPUMode_Type, (int)type);
        void ICPUMode.GetTabCPUModeSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;

        #endregion

        #region IHDDAccelerator

        void IHDDAccelerator.GetTabHDDAcceleratorSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;

        void IHDDAccelerator.GetHDDAcceleratorType(ref STRUCT_HDD_ACCELERATOR_INFO pItemInfo)
        {
            pItemInfo.IsSupport = Show;
            pItemInfo.strVersion = StandInVersion;
            pItemInfo.CacheInfo = Copy(_cacheInfo);
            pItemInfo.bNeedReboot = 0;
        }

        void IHDDAccelerator.SetHDDAcceleratorType(ref _THA_CACHE_INFO pCacheInfo) => _cacheInfo = Copy(pCacheInfo);

        /// <summary>There is no cache agent to tell.</summary>
        void IHDDAccelerator.THAccelAgnt_Notify() { }

        /// <summary>A copy that shares no array with the original.</summary>
        private static _THA_CACHE_INFO Copy(_THA_CACHE_INFO info)
        {
            info.thaCacheInfoHdr.ulReserved = (uint[])info.thaCacheInfoHdr.ulReserved?.Clone();
            info.ulComboBoxCacheCapaMBList = (uint[])info.ulComboBoxCacheCapaMBList?.Clone();
            return info;
        }

        #endregion

        #region ISleepChargeMusic

        void ISleepChargeMusic.GetSleepChargeType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Sleep_Charge_Type, ref pItemInfo);
        void ISleepChargeMusic.SetSleepChargeType(ENUM_SLEEP_CHARGER_TYPE type) => Set(ENUM_COMMON_ITEM_TYPE.Sleep_Charge_Type, (int)type);
        void ISleepChargeMusic.GetSleepMusicType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Sleep_Music_Type, ref pItemInfo);
        void ISleepChargeMusic.SetSleepMusicType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Sleep_Music_Type, (int)type);

        void ISleepChargeMusic.GetSleepChargeBatteryModeType(ref STRUCT_SLEEP_CHARGE_BATTERY_ITEM_INFO pItemInfo)
        {
            pItemInfo.IsSupport = Show;
            pItemInfo.CurrentSetting = _sleepChargeBattery;
            pItemInfo.DefaultSetting = SleepChargeBatteryDefault;
            pItemInfo.bNeedReboot = 0;
        }

        /// <summary>Stores the given mode, or the default when bSetDefault is set.</summary>
        void ISleepChargeMusic.SetSleepChargeBatteryModeType(ref STRUCT_SLEEP_CHARGE_BATTERY_MODE pType)
        {
            STRUCT_SLEEP_CHARGE_BATTERY_MODE mode = pType.bSetDefault != 0 ? SleepChargeBatteryDefault : pType;
            mode.bSetDefault = 0;
            _sleepChargeBattery = mode;
        }

        void ISleepChargeMusic.GetSleepToastType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Sleep_Toast_Type, ref pItemInfo);
        void ISleepChargeMusic.SetSleepToastType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Sleep_Toast_Type, (int)type);
        void ISleepChargeMusic.GetSleepChargeMusicDefaultSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;
        void ISleepChargeMusic.GetTabSleepChargeMusicSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;

        #endregion

        #region IUSB

        void IUSB.GetUSBCDPModeType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.USB_CDP_Charge_Mode_Type, ref pItemInfo);
        void IUSB.SetUSBCDPModeType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.USB_CDP_Charge_Mode_Type, (int)type);
        void IUSB.GetUSB30ControllerType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Internal_USB30_Controller_Type, ref pItemInfo);
        void IUSB.SetUSB30ControllerType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Internal_USB30_Controller_Type, (int)type);
        void IUSB.GetLegacyUSBType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Legacy_USB_Emulation_Type, ref pItemInfo);
        void IUSB.SetLegacyUSBType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Legacy_USB_Emulation_Type, (int)type);
        void IUSB.GetTabUSBSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;

        #endregion

        #region ISATA

        void ISATA.GetESATAType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.SATA_eSATA_Type, ref pItemInfo);
        void ISATA.SetESATAType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.SATA_eSATA_Type, (int)type);
        void ISATA.GetSATAInterfaceSettingType(ref STRUCT_COMMON_ITEM_INFOR result) => Get(ENUM_COMMON_ITEM_TYPE.SATA_Interface_Setting_Type, ref result);
        void ISATA.SetSATAInterfaceSettingType(ENUM_SATA_TYPE type) => Set(ENUM_COMMON_ITEM_TYPE.SATA_Interface_Setting_Type, (int)type);
        void ISATA.GetTabSATASupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;

        #endregion

        #region IUndockSleep

        void IUndockSleep.GetUndockSleepType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.Undock_Sleep_Enable_Type, ref pItemInfo);
        void IUndockSleep.SetUndockSleepType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.Undock_Sleep_Enable_Type, (int)type);
        void IUndockSleep.GetTabUndockSleepSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;

        #endregion

        #region ITRCM

        void ITRCM.GetTRCMType(ref STRUCT_COMMON_ITEM_INFOR pItemInfo) => Get(ENUM_COMMON_ITEM_TYPE.TRCM_Type, ref pItemInfo);
        void ITRCM.SetTRCMType(ENUM_COMMON_ITEM_ENABLE type) => Set(ENUM_COMMON_ITEM_TYPE.TRCM_Type, (int)type);
        void ITRCM.GetTabTRCMSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType) => pSupportType = Show;

        #endregion
    }
}
