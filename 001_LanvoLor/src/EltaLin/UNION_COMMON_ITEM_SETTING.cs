using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	///  UNION_COMMON_ITEM_SETTING
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack = 4)]
	public struct UNION_COMMON_ITEM_SETTING
	{
		#region Fields and Atributes
		/// <summary>
		/// Display Power On Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_DISPLAY_POWERON_TYPE DisplayPowerOnType;

		/// <summary>
		/// CPU Mode Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_CPUMODE_TYPE CPUModeType;

		/// <summary>
		/// Keyboard F1~F12 Keys Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_KEYBOARD_FUNCTION_KEYS_TYPE KeyboardFunctionKeysType;

		/// <summary>
		/// Keyboard Wake-up Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE KeyboardWakeUpType;

		/// <summary>
		/// Keyboard Battery Monitor Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE KeyboardBatteryMonitorType;

		/// <summary>
		/// Keyboard DockStation Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE KeyboardDockStationType;

		/// <summary>
		/// KBB Control Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_KBB_CONTROL_LEVEL_TYPE KBBControlType;

		/// <summary>
		/// Keyboard F12 Key Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE KeyboardF12KeyType;

		/// <summary>
		/// Keyboard Toast Notify Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE KeyboardToastNotifyType;

		/// <summary>
		/// Keyboard Item Toast Setting Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE KeyboardItemToastSettingsType;

		/// <summary>
		/// USB CDP Mode Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE USBCDPModeType;

		/// <summary>
		/// USB 3.0 Controller Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE USB30ControllerType;

		/// <summary>
		/// Legacy USB Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE LegacyUSBType;

		/// <summary>
		/// Sleep Charge Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_SLEEP_CHARGER_TYPE SleepChargeType;

		/// <summary>
		/// Sleep Music Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE SleepMusicType;

		/// <summary>
		/// Sleep Toast Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE SleepToastType;

		/// <summary>
		/// HDD Protection Enable Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE HDDProtectionEnableType;

		/// <summary>
		/// HDD Protection Message Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE HDDProtectionMessageType;

		/// <summary>
		/// HDD Protection Display Icon Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE HDDProtectionDisplayIconType;

		/// <summary>
		/// HDD Protection Level Battery Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_HDD_PROTECTION_DETECTION_LEVEL HDDProtectionLevelBatteryType;

		/// <summary>
		/// HDD Protection Level AC Power Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_HDD_PROTECTION_DETECTION_LEVEL HDDProtectionLevelACPowerType;

		/// <summary>
		/// HDD Protection Level Tablet PC Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_HDD_PROTECTION_DETECTION_LEVEL HDDProtectionLevelTabletPCType;

		/// <summary>
		/// HDD Protection Raised AC Disconnected Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE HDDProtectionRaisedACDisconnectedType;

		/// <summary>
		/// HDD Protection Raised Lid Closed Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE HDDProtectionRaisedLidClosedType;

		/// <summary>
		/// Set Undock Sleep Enable/Disable
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE UndockSleepEnableType;

		/// <summary>
		/// Wake-up On LAN Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE WakeupOnLANType;

		/// <summary>
		/// Built-in LAN Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE BuiltInLANType;

		/// <summary>
		/// Wirless Communication Switch Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE WirelessCommunicationSwitchType;

		/// <summary>
		/// SATA/eSATA Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE SATAeSATAType;

		/// <summary>
		/// SATA Interface Setting Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_SATA_TYPE SATAInterfaceSettingType;

		/// <summary>
		/// Boot Priority Ex Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_BOOT_PRIORITY_TYPE BootPriorityExType;

		/// <summary>
		/// Boot Speed Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_BOOT_SPEED_TYPE BootSpeedType;

		/// <summary>
		/// Boot Panle Open Power On Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE BootPanleOpenPwrOnType;

		/// <summary>
		/// Boot USB Memory Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_BOOT_USB_HDD_TYPE BootUSBMemoryType;

		/// <summary>
		/// Boot POwer On by AC Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE BootPowerOnByACType;

		/// <summary>
		/// Boot Power On Support Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_PANEL_OPEN_POWER_ON_TYPE BootPowerOnSupportType;

		/// <summary>
		/// Core Multi Processing Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE CoreMultiProcessingType;

		/// <summary>
		/// Web Camrea Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE WebCameraType;

		/// <summary>
		/// Power Button Lamp Mode Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE PowerButtonLampModeType;

		/// <summary>
		/// SD Host Controller Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE SDHostControllerType;

		/// <summary>
		/// Wireless WAN Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE WirelessWANType;

		/// <summary>
		/// Intel Turbo Boosts Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE IntelTurboBoostsType;

		/// <summary>
		/// Memory Speed Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_MEMORY_SPEED_TYPE MemorySpeedType;

		/// <summary>
		/// Crotical Battery Wakeup Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE CriticalBatteryWakeupType;

		/// <summary>
		/// Function Button Enable
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE FunctionButtonEnableType;

		/// <summary>
		/// Function Button Beep
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE FunctionButtonBeepType;

		/// <summary>
		/// TRCM Type
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_COMMON_ITEM_ENABLE TRCMType;
		#endregion Fields and Atributes
	}
}
