/*
 * Declares the COM interfaces through which managed code reads and changes platform settings, one
 * interface per settings tab, each bound to its native counterpart by GUID and derived from
 * IUnknown only. Most settings come as a pair: a getter fills a caller-supplied structure passed
 * by reference, and a setter takes one enum value. Most tabs also expose a GetTab...SupportType
 * call that reports through an ENUM_COMMON_ITEM_SUPPORT reference. Because the interfaces are
 * IUnknown-based, calls bind by vtable slot, so the order of methods in each interface must match
 * the native layout exactly.
 */
using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
    /// <summary>
    /// Every method returns void. Under default interop rules a failing HRESULT from the native
    /// side is raised as an exception, so results come back only through the reference parameters.
    /// </summary>
    [ComImport, Guid("250CE275-7207-46A7-9E8B-50086EC29C5F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPassword
    {
        /// <summary>
        /// As the first member, this occupies the first slot after the three IUnknown methods;
        /// moving it shifts every later call onto the wrong native function.
        /// </summary>
        void InitializePasswordComponents();
        void IsNeedSupervisorPassword(
            [In,Out] ref int pbNeedPassword);
        /// <summary>
        /// The password is marshaled as a BSTR. Because the parameter is marked [In] only, changes
        /// the native side makes to the string are not copied back to the caller.
        /// </summary>
        void VerifySupervisorPassword(
            [In, MarshalAs(UnmanagedType.BStr)] ref string pstrPassword,
            [In, Out] ref int pbIsPasswordRight);
    };

    /// <summary>
    /// GetAdvancedPowerButtonLampModeType has no matching setter, so slot positions here do not
    /// follow a strict get/set alternation. Keep the sequence as written when adding members.
    /// </summary>
    [ComImport, Guid("B0CAF601-3752-42BD-A242-41CFA49D11B9")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAdvanced
    {
        /// <summary>
        /// The [In, Out] structure is copied to the native side and then copied back. The caller
        /// sees whatever the native code wrote into it.
        /// </summary>
        void GetCoreMultiProcessingType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetCoreMultiProcessingType([In] ENUM_COMMON_ITEM_ENABLE type);
        void GetWebCameraType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetWebCameraType([In] ENUM_COMMON_ITEM_ENABLE type);
        void GetAdvancedPowerButtonLampModeType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void GetSDHostControllerType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetSDHostControllerType([In] ENUM_COMMON_ITEM_ENABLE type);
        void GetWirelessWANType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetWirelessWANType([In] ENUM_COMMON_ITEM_ENABLE type);
        void GetIntelTurboBoostType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetIntelTurboBoostType([In] ENUM_COMMON_ITEM_ENABLE type);
        void GetMemorySpeedType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        /// <summary>
        /// Memory speed takes its own enum rather than an enable flag: 0 is default, 1 is battery
        /// life and 2 is performance.
        /// </summary>
        void SetMemorySpeedType([In] ENUM_MEMORY_SPEED_TYPE type);
        void GetCriticalBatteryWakeupType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetCriticalBatteryWakeupType([In] ENUM_COMMON_ITEM_ENABLE type);
        /// <summary>
        /// Reports whether the whole Advanced tab is supported, separately from its individual
        /// items.
        /// </summary>
        void GetTabAdvancedSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
    };

    [ComImport, Guid("146E1888-C0D7-4205-98E4-0A2D0587F68D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILAN
    {
         /// <summary>
         /// The LAN tab follows the same pattern: one getter and one setter per item, then a
         /// tab-level support query.
         /// </summary>
         void GetWakeupOnLANType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
         void SetWakeupOnLANType([In] ENUM_COMMON_ITEM_ENABLE type);
         void GetBuiltInLANType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
         void SetBuiltInLANType([In] ENUM_COMMON_ITEM_ENABLE type);
         void GetTabLANSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
    };


    [ComImport, Guid("CD98E7B7-B56F-457E-9728-1003B197C6E3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGeneral
    {
        void GetGeneralBIOSInfoSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
        /// <summary>
        /// This parameter has no explicit direction attributes. A by-ref parameter already marshals
        /// both ways by default, so it behaves like its neighbours.
        /// </summary>
        void GetGeneralECInfoSupportType(ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
        void GetBiosECVersion([In, Out] ref STRUCT_BIOS_EC_VERSION_INFOR pItemInfo);
        void GetGeneralDefaultButtonSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
        void GetTabGeneralSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
        /// <summary>
        /// With [In, Out] on a by-ref BSTR, the native side can supply a new string, and the
        /// marshaler converts it back into the managed reference.
        /// </summary>
        void GetTSSVersionInfo(
            [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pstrTSSVersion);

    };

    [ComImport, Guid("30B952E1-E4A6-4026-A470-E867F4CB6961")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBoot
    {
        void GetBootSpeedType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetBootSpeedType([In] ENUM_BOOT_SPEED_TYPE type);
        void GetBootPanelOpenPowerOnType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetBootPanelOpenPowerOnType([In] ENUM_COMMON_ITEM_ENABLE type);
        void GetBootUSBMemoryType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetBootUSBMemoryType([In] ENUM_BOOT_USB_HDD_TYPE type);
        /// <summary>
        /// Boot priority uses its own STRUCT_BOOT_PRIORITY_INFO for reading, while the setter takes
        /// a plain System.Array.
        /// </summary>
        void GetBootPriorityType([In, Out] ref STRUCT_BOOT_PRIORITY_INFO pItemInfo);
        void SetBootPriorityType([In] Array type);
        void GetTabBootSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
        void GetBootPowerOnByACType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetBootPowerOnByACType([In] ENUM_COMMON_ITEM_ENABLE type);
        /// <summary>
        /// Although its name suggests a support query, this fills a STRUCT_COMMON_ITEM_INFOR like
        /// the ordinary getters rather than an ENUM_COMMON_ITEM_SUPPORT.
        /// </summary>
        void GetBootPanelOpenPowerOnSupportType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);

    };

    [ComImport, Guid("78A34087-DD17-4562-82B2-BD7B919628D5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IButtonSetting
    {
        /// <summary>
        /// Unlike getters in the other interfaces, these structure parameters carry [In] only.
        /// </summary>
        void GetFunctionButtonEnableType([In] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetFunctionButtonEnableType([In] ENUM_COMMON_ITEM_ENABLE type);
        void GetFunctionButtonBeepType([In] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetFunctionButtonBeepType([In] ENUM_COMMON_ITEM_ENABLE type);
        void GetPowerButtonLampType([In] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetPowerButtonLampType([In] ENUM_COMMON_ITEM_ENABLE type);
        /// <summary>
        /// Four values come back through separate int references in one call: the support state, a
        /// button count, a default-apps value and a reboot indicator.
        /// </summary>
        void GetSOLVIMEXButtonSummaryInfo(
            [In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType,
            [In, Out] ref int piButtonNumbers,
            [In, Out] ref int piDefaultApps,
            [In, Out] ref int pbNeedReboot);
        /// <summary>
        /// The marshaler passes IntPtr arguments through unchanged, so the caller owns the
        /// unmanaged buffers behind both pointers. The native side reads and writes them directly,
        /// and their size has to suit the iButtons count passed alongside.
        /// </summary>
        void GetSOLVIMEXButtonType([In, Out] IntPtr pCurrentButtonsInfo, [In] int iButtons, [In, Out] System.Array pDefaultAppsInfo, [In, Out] IntPtr pDefaultButtonsInfo);
        void SetSOLVIMEXButtonType([In] ref STRUCT_FUNCTION_BUTTON_INFO pType);
        void GetTabButtonSettingSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
        void LaunchHotkeySetting();

    };
    
    [ComImport, Guid("B1939350-0CE6-42AD-A994-6BDF51C583A0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDisplay
    {
        void GetDisplayPowerOnType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        /// <summary>
        /// Display power-on uses ENUM_DISPLAY_POWERON_TYPE instead of the common enable enum.
        /// </summary>
        void SetDisplayPowerOnType([In] ENUM_DISPLAY_POWERON_TYPE type);
        void GetTabDisplaySupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
    };

    [ComImport, Guid("8083B8C3-AA22-4947-B31A-542414CA6921")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHDDProtection
    {
       /// <summary>
       /// Each HDD protection item pairs a getter with a setter. Message, icon, AC-disconnect and
       /// lid-closed items use the enable enum, while the three level items use the detection-level
       /// enum.
       /// </summary>
       void GetHDDProtectionEnableType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
       void SetHDDProtectionEnableType([In] ENUM_COMMON_ITEM_ENABLE type);
       void GetHDDProtectionMessageType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
       void SetHDDProtectionMessageType([In] ENUM_COMMON_ITEM_ENABLE type);
       void GetHDDProtectionDisplayIconType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
       void SetHDDProtectionDisplayIconType([In] ENUM_COMMON_ITEM_ENABLE type);
       void GetHDDProtectionLevelBatteryType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
       /// <summary>
       /// ENUM_HDD_PROTECTION_DETECTION_LEVEL runs from -1 for default, through 0 for off, to
       /// levels 1, 2 and 3.
       /// </summary>
       void SetHDDProtectionLevelBatteryType([In] ENUM_HDD_PROTECTION_DETECTION_LEVEL type);
       void GetHDDProtectionLevelACType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
       void SetHDDProtectionLevelACType([In] ENUM_HDD_PROTECTION_DETECTION_LEVEL type);
       void GetHDDProtectionLevelTabletType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
       void SetHDDProtectionLevelTabletType([In] ENUM_HDD_PROTECTION_DETECTION_LEVEL type);
       void GetHDDProtectionRaisedACDisconnectedType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
       void SetHDDProtectionRaisedACDisconnectedType([In] ENUM_COMMON_ITEM_ENABLE type);
       void GetHDDProtectionRaisedLidClosedType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
       void SetHDDProtectionRaisedLidClosedType([In] ENUM_COMMON_ITEM_ENABLE type);
       void GetHDDProtection3DViewerSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
       void LaunchHDDProtection3DViewer();
       void GetHDDProtectionDefaultSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
       void GetTabHDDProtectionSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
       /// <summary>
       /// Reports through the int reference whether the service was found abnormal; the name
       /// indicates a reset in that case.
       /// </summary>
       void CheckAndResetHDDService([In, Out] ref int pbHDDServiceAbnormal);
    };

    [ComImport, Guid("DA794569-015D-4502-BE41-80B0ECDD92EA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IODDTrayLock
    {
       void GetODDTrayLockType([In, Out] ref STRUCT_ODD_TRAY_LOCK_ITEM_INFO pItemInfo);
       /// <summary>
       /// The mode structure is passed by value, so the native side receives a copy and nothing is
       /// written back.
       /// </summary>
       void SetODDTrayLockType([In] STRUCT_ODD_TRAY_LOCK_MODE type);
       void GetTabODDTrayLockSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);

    };

    [ComImport, Guid("E895BC5F-90F6-4D84-9584-31A311460CB2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IKeyboard
    {
        void GetKeyboardFunctionKeysType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        /// <summary>
        /// Function keys take 0 for default, 1 for special function mode and 2 for standard F1–F12
        /// mode.
        /// </summary>
        void SetKeyboardFunctionKeysType([In] ENUM_KEYBOARD_FUNCTION_KEYS_TYPE type);
        void GetKeyboardWakeUpType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetKeyboardWakeUpType([In] ENUM_COMMON_ITEM_ENABLE type);
        void GetTabKeyboardSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
        void GetKeyboardBatteryType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetKeyboardBatteryType([In] ENUM_COMMON_ITEM_ENABLE type);
        void GetKeyboardDockStationType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetKeyboardDockStationType([In] ENUM_COMMON_ITEM_ENABLE type);
        void GetKBBControlType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        /// <summary>
        /// Backlight control levels are 0 for default, then 1, 2 and 3; the enum comments describe
        /// these as auto off, 10 seconds and 30 seconds.
        /// </summary>
        void SetKBBControlType([In] ENUM_KBB_CONTROL_LEVEL_TYPE type);
        void GetKeyboardF12KeyType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetKeyboardF12KeyType([In] ENUM_COMMON_ITEM_ENABLE type);
        void GetKeyboardToastNotifyType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        void SetKeyboardToastNotifyType([In] ENUM_COMMON_ITEM_ENABLE type);
        /// <summary>
        /// The item argument selects which keyboard item is affected, from ITEM_Unknown at 0 up to
        /// ITEM_PowerCooling at 7, and type sets its toast behaviour.
        /// </summary>
        void SetItemToastSettingType([In] ENUM_KEYBOARD_ITEM_TYPE item, [In] ENUM_COMMON_ITEM_ENABLE type);
        /// <summary>
        /// Status is fetched one item at a time, whereas GetAllItemToastSettingType returns every
        /// item's toast setting in a single structure.
        /// </summary>
        void GetItemStatusType( [In] ENUM_KEYBOARD_ITEM_TYPE item, [In, Out] ref STRUCT_KB_ITEM_STATUS_INFOR status);
        void GetAllItemToastSettingType([In, Out] ref STRUCT_KB_ITEM_TOAST_SETTING_INFOR pItemInfo);
    };

    [ComImport, Guid("A57B71D6-13DA-422E-821E-C1A1BD5AEC3F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICPUMode
    {
        void GetCPUModeType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);
        /// <summary>
        /// CPU mode follows the standard getter, setter and tab-support triple.
        /// </summary>
        void SetCPUModeType([In] ENUM_CPUMODE_TYPE type);
        void GetTabCPUModeSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
    };

    [ComImport, Guid("76E6228B-D810-40D7-9F6A-43C2A5C9B818")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHDDAccelerator
    {
        void GetTabHDDAcceleratorSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
        void GetHDDAcceleratorType([In, Out] ref STRUCT_HDD_ACCELERATOR_INFO pItemInfo);
        /// <summary>
        /// Even this setter passes its cache structure [In, Out] by reference, so the native side
        /// can write values back into the caller's copy.
        /// </summary>
        void SetHDDAcceleratorType([In, Out] ref _THA_CACHE_INFO pCacheInfo);
        void THAccelAgnt_Notify();
    };
}
