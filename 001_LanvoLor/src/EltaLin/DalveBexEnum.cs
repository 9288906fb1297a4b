namespace EltaLin
{
    /// <summary>
    /// Define the keyboard item support status
    /// </summary>
    public enum ENUM_KEYBOARD_ITEM_STATUS_TYPE
    {
        /// <summary>
        /// Values are implicit and sequential, 0 to 3. They must match the component's numbering,
        /// so don't insert members in the middle.
        /// </summary>
        Item_Status_Off_Disable = 0,   //off, disable
        Item_Status_On_Enable,         //on, enable
        Item_Status_Timer,             //timer
        Item_Status_Unkonwn            //unknown
    };

    /// <summary>
    /// Define the keyboard item details
    /// </summary>
    public enum ENUM_KEYBOARD_ITEM_TYPE
    {
        /// <summary>
        /// Implicit values run 0 to 7 in this order. Adding or reordering members changes the
        /// numbers sent to GetItemStatusType and SetItemToastSettingType.
        /// </summary>
        ITEM_Unknown = 0,
        ITEM_TouchPad,
        ITEM_Wireless,
        ITEM_NumericOverlay,
        ITEM_CursorOverlay,
        ITEM_Backlight,
        ITEM_PowerPlan,
        ITEM_PowerCooling
    };

    /// <summary>
    /// The keyboard power cooling status implementation
    /// </summary>
    public enum ENUM_KEYBOARD_POWER_COOLING_STATUS_TYPE
    {
        /// <summary>
        /// These are single-bit values, so a status can hold several modes OR'ed together. Test
        /// them with a bitwise AND, not with equality.
        /// </summary>
        UNKNOWN_MODE                = 0x00,
        COOLING_OPTIMIZED_MODE      = 0x01,
        MAX_PERFORMANCE_MODE        = 0x02,
        PERFORMANCE_MODE            = 0x04,
        BATTERY_OPTIMIZED_MODE      = 0x08,   
        HIGH_PERFORMANCE_MODE       = 0x10,
        BALANCED_MODE               = 0x20,
        POWER_SAVE_MODE             = 0x40   
    };

    /// <summary>
    /// The keyboard power plan status implementation
    /// </summary>
    public enum ENUM_KEYBOARD_POWER_PLAN_STATUS_TYPE
    {
	    /// <summary>
	    /// Bit values starting at 1, with no zero member. A value of 0 doesn't match any named
	    /// plan.
	    /// </summary>
	    PowerPlan_ECO		        = 0x01,	// ECO
	    PowerPlan_Blanced		    = 0x02,	// Blanced
	    PowerPlan_Saver				= 0x04,	// Saver
	    PowerPlan_High				= 0x08,	// High
    };

        /// <summary>
    /// Define the HDD Protection Detection Level
    /// </summary>
    public enum ENUM_HDD_PROTECTION_DETECTION_LEVEL
    {
        /// <summary>
        /// -1 is a separate "default" setting, not a level. Off is 0, and levels 1 to 3 use their
        /// own numbers.
        /// </summary>
        HDD_Protection_Level_Default    = -1,
        HDD_Protection_Level_Off        = 0x00,
        HDD_Protection_Level_One        = 0x01,
        HDD_Protection_Level_Two        = 0x02,
        HDD_Protection_Level_Three      = 0x03
    };

    /// <summary>
    /// Define the ODD Tray Lock Time
    /// </summary>
    public enum ENUM_ODD_TRAY_LOCK_TYPE
    {
        /// <summary>
        /// The numbers match the lock times as named. -1 means default and 0 means disabled, so the
        /// values aren't a continuous range.
        /// </summary>
        ODD_Tray_Lock_Default   = -1,
        ODD_Tray_Lock_Disable   = 0x00,
        ODD_Tray_Lock_Time_1    = 0x01,
        ODD_Tray_Lock_Time_3    = 0x03,
        ODD_Tray_Lock_Time_5    = 0x05

    };

    /// <summary>
    /// The sleep and charge levels.
    /// </summary>
    public enum ENUM_SLEEP_CHARGER_TYPE
    {
        /// <summary>
        /// Apart from Disable, each mode is its own bit, so several supported modes can be combined
        /// in one mask.
        /// </summary>
        Sleep_Charge_Disable				    = 0x00,     // Sleep and Charge Off
        Sleep_Charge_Default                    = 0x01,     // Defult support this Level init value
        Sleep_Charge_Mode1                      = 0x02,     // USB Charge Mode 1
        Sleep_Charge_Mode2                      = 0x04,     // USB Charge Mode 2
        Sleep_Charge_Mode3_Alternate            = 0x08,     // USB Charge Mode 3 : Alternate
        Sleep_Charge_Mode4_Typical              = 0x10,     // USB Charge Mode 4 : Typical
        Sleep_Charge_Auto                       = 0x20,     // USB Charge Mode Auto
        Sleep_Charge_Tablet                     = 0x40,     // USB Charge Mode Tablet
        Sleep_Charge_Alternate_Mode_2013        = 0x80      // USB Charge Mode Alternate (2013)
    };

    /// <summary>
    /// The hard drive speed include two type.
    /// </summary>
    public enum ENUM_SATA_TYPE
    {
        /// <summary>
        /// Zero is the default, or initial, value here and not a real mode.
        /// </summary>
        SATA_Default				                = 0x00, // Default support this mode init value
        SATA_INTERFACE_SETTING_Performance          = 0x01, // Performance
        SATA_INTERFACE_SETTING_Battery_Life         = 0x02  // Battery life
    };


    /// <summary>
    /// Define the keyboard function keys
    /// </summary>
    public enum ENUM_KEYBOARD_FUNCTION_KEYS_TYPE
    {
        /// <summary>
        /// Zero means default. Only 1 and 2 select a concrete key mode.
        /// </summary>
        Keyboard_Function_Keys_Default              = 0x00, // Default function keys
	    Keyboard_Special_Function_Mode              = 0x01, // Special function mode
	    Keyboard_Standard_F1_F12_Mode               = 0x02, // Standard F1-F12 mode
    };


    /// <summary>
    /// The keyboard back light control include four type.
    /// </summary>
    public enum ENUM_KBB_CONTROL_LEVEL_TYPE
    {
        /// <summary>
        /// The level numbers are sent as they are. Level 0 is the default, or initial, value.
        /// </summary>
        Keyboard_Backlight_Brightness_Control_Level_Default	= 0x00, // Default support this  Level init value
        Keyboard_Backlight_Brightness_Control_Level_1       = 0x01, // Auto turn off
        Keyboard_Backlight_Brightness_Control_Level_2       = 0x02, // 10 seconds
        Keyboard_Backlight_Brightness_Control_Level_3       = 0x03  // 30 seconds
    };



    /// <summary>
    /// The memory setting include two type.
    /// </summary>
    public enum ENUM_MEMORY_SPEED_TYPE
    {
        /// <summary>
        /// This numbering is the opposite of ENUM_SATA_TYPE: 1 here means battery life, while 1
        /// there means performance.
        /// </summary>
        Memory_Speed_Default			    = 0x00, // Default support this mode init value
        Memory_Speed_BatteryLife            = 0x01, // Battery life
        Memory_Speed_Performance            = 0x02  // Performance
    };


    /// <summary>
    /// The function button types.
    /// </summary>
    public enum ENUM_FUNCTION_BUTTON_TYPE
    {
        Function_Button_UNKNOWN				= 0,
        Function_Button_CD_DVD				= 0x01,
        Function_Button_Camera				= 0x02,
        Function_Button_Internet			= 0x04,
        Function_Button_Brightness_Up		= 0x08,
        Function_Button_Brightness_Down		= 0x10,
        Function_Button_ECO					= 0x20,
        Function_Button_Mute				= 0x40,
        Function_Button_Presentation		= 0x80,
        Function_Button_Wireless			= 0x100,
        Function_Button_Play_Pause			= 0x200,
        Function_Button_Illumination		= 0x400,
        Function_Button_Programmable		= 0x800,
        Function_Button_MediaPlayer			= 0x1000,
        Function_Button_3D					= 0x2000,
        Function_Button_WPresentation		= 0x4000
    }


    /// <summary>
    /// The panel open power on include two type.
    /// </summary>
    public enum ENUM_PANEL_OPEN_POWER_ON_TYPE
    {
        /// <summary>
        /// Zero is the older behaviour and 1 is the newer spec. The value picks a behaviour, not a
        /// level.
        /// </summary>
        BOOT_Power_On_Before_2014	    = 0x00, // old BOOT power on
        BOOT_Power_On_New_2014_Spec     = 0x01  // New 2014 spec BOOT power on
    };
}
