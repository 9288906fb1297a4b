/*
 * Enumerations of settings items, how each item is supported, whether it is enabled, and the
 * values some items can take. Item and support kinds count up from 1. Display, CPU mode and
 * function-button app values use single bits so they can be combined, while boot priority uses
 * sequential positions.
 */
namespace EltaLin
{
    /// <summary>
    /// Members after the first take the previous value plus one, so Display_Power_On_Type is 1,
    /// CPUMode_Type is 2 and TRCM_Type is 48. Inserting or reordering a member shifts every later
    /// value.
    /// </summary>
    public enum ENUM_COMMON_ITEM_TYPE
    {
        Display_Power_On_Type = 1,
        CPUMode_Type,
        Keyboard_Special_Function_Type,
        Keyboard_Wake_Up_Type,
        Keyboard_Battery_Monitor_Type,
        Keyboard_Dock_Station_Type,
        Keyboard_Backlight_Brightness_Control_Type,
        Keyboard_F12_Key_Type,
        Keyboard_Toast_Notification_Type,
        Keyboard_Item_Toast_Settings_Type,
        Keyboard_Item_Status_Type,
        USB_CDP_Charge_Mode_Type,
        Internal_USB30_Controller_Type,
        Legacy_USB_Emulation_Type,
        Sleep_Charge_Type,
        Sleep_Music_Type,
        Sleep_Toast_Type,
        HDD_Protection_Enable_Type,
        HDD_Protection_Message_Type,
        HDD_Protection_Display_Icon_Type,
        HDD_Protection_Level_Battery_Type,
        HDD_Protection_Level_AC_Power_Type,
        HDD_Protection_Level_Tablet_PC_Type,
        HDD_Protection_Raised_AC_Disconnected_Type,
        HDD_Protection_Raised_Lid_Closed_Type,
        Undock_Sleep_Enable_Type,
        LAN_Wakeup_On_LAN_Type,
        LAN_Built_In_LAN_Type,
        LAN_Wireless_Communication_Switch_Type,
        SATA_eSATA_Type,
        SATA_Interface_Setting_Type,
        Boot_Priority_Ex_Type,
        Boot_Speed_Type,
        Boot_PanelOpen_PwrOn_Type,
        Boot_USB_Memory_Type,
        Boot_Power_On_By_AC_Type,
        Boot_Power_On_Support_Type,
        Core_Multi_Processing_Type,
        Web_Camera_Type,
        Power_Button_Lamp_Mode_Type,
        SD_Host_Controller_Type,
        Wireless_WAN_Type,
        Intel_Turbo_Boosts_Type,
        Memory_Speed_Type,
        Critical_Battery_Wakeup_Type,
        Function_Button_Enable_Type,
        Function_Button_Beep_Type,
        TRCM_Type,
    };

    /// <summary>
    /// Values run from 1 to 7 by position: Support_Show is 1, Support_HideEx is 5, Support_Error is
    /// 6 and Support_Gray is 7.
    /// </summary>
    public enum ENUM_COMMON_ITEM_SUPPORT
    {
        Support_Show = 1,
        Support_Hide,
        Support_Disable,
        Support_ShowEx,
        Support_HideEx,
        /// <summary>
        /// The read of the item or tab failed: it is kept, but not saved.
        /// </summary>
        Support_Error,
        /// <summary>
        /// A heading that shows greyed.
        /// </summary>
        Support_Gray,
    };

    /// <summary>
    /// Besides the 0 and 1 on/off states, Item_Default = 2 is a third value.
    /// </summary>
    public enum ENUM_COMMON_ITEM_ENABLE
    {
        Item_Disable = 0,
        Item_Enable = 1,
        Item_Default = 2,
    };

    /// <summary>
    /// Each value other than Display_Default is a distinct power of two from 1 to 1024. For
    /// example, Display_LCD_Only | Display_HDMI gives 132, and both bits can be tested separately.
    /// </summary>
    public enum ENUM_DISPLAY_POWERON_TYPE
    {
        Display_Default = 0,
        Display_Auto_Selected = 1,
        Display_LCD_RGB = 2,
        Display_LCD_Only = 4,
        Display_PC_External = 8,
        Display_Dock_External = 16,
        Display_External_Selected = 32,
        Diaplay_DVI = 64,
        Display_HDMI = 128,
        Display_DisplayPort = 256,
        Diaplay_RGB = 512,
        Display_Dock_External_No_Cradle = 1024,
    };

    /// <summary>
    /// The non-default modes occupy bits 1, 2 and 4, so 0 means no bit is set.
    /// </summary>
    public enum ENUM_CPUMODE_TYPE
    {
        CPUMode_Default = 0,
        CPUMode_Dynamic_switch = 1,
        CPUMode_Always_High = 2,
        CPUMode_Always_Low = 4,
    };


    /// <summary>
    /// Members take 0 through 10 by position, for example BOOT_Priority_USB is 9.
    /// BOOT_Priority_NoDevice is fixed at 15, outside that run.
    /// </summary>
    public enum ENUM_BOOT_PRIORITY_TYPE
    {
        BOOT_Priority_FDD,
        BOOT_Priority_HDDorSDD,
        BOOT_Priority_ODD,
        BOOT_Priority_LAN,
        BOOT_Priority_USB_Memory,
        BOOT_Priority_HDD2orSDD2,
        BOOT_Priority_eSATA,
        BOOT_Priority_USB_ODD,
        BOOT_Priority_SD,
        BOOT_Priority_USB,
        BOOT_Priority_HDD3orSDD3,
        BOOT_Priority_NoDevice = 15,
    };

    /// <summary>
    /// BOOT_Speed_Default is 0, BOOT_Speed_Fast is 1 and BOOT_Speed_Normal is 2.
    /// </summary>
    public enum ENUM_BOOT_SPEED_TYPE
    {
        BOOT_Speed_Default = 0,
        BOOT_Speed_Fast,
        BOOT_Speed_Normal
    };

    public enum ENUM_BOOT_USB_HDD_TYPE
    {
        BOOT_USB_HDD_Default = 0,
        BOOT_USB_HDD,
        BOOT_USB_FDD,
    };

    /// <summary>
    /// Default_App_Not_Support is 0. Each other app is a single bit from 1 to 64, so a set of apps
    /// fits in one value.
    /// </summary>
    public enum ENUM_FUNCTION_BUTTON_DEFAULT_APP
    {
        Default_App_Not_Support = 0,
        Default_App_Default = 1,
        Default_App_Display_Output = 2,
        Default_App_Wireless_Display = 4,
        Default_App_Bulletin_Board = 8,
        Default_App_Eco_Utility = 16,
        Default_App_Assist = 32,
        Default_App_Web_Camera = 64
    };
}
