/*
 * Reads and writes keyboard function-key settings through an IKeyboard object taken from
 * App.MainFunctionCOM. The settings are held in two FunctionKeyModel instances, one for the
 * device's current values and one for its defaults. ToGetData fills both: first the tab's overall
 * support, then the function-key mode, F12 key and master toast-notification items. Only when the
 * master notification item is hidden does it also load the seven per-item toast switches and their
 * status. ToSaveData compares an edited model with the current one, writes back only changed,
 * supported items, then updates the current model. The singleton Instance shares these two models
 * between all callers.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.Model;
using ZenveLia;

namespace LanvoLor.DataAccess
{
    /// <summary>
    /// Single shared instance reached through Instance. Every read and write goes through the same
    /// cached models and IKeyboard reference, so values written by ToSaveData are what later
    /// readers of CurrentInfo see without a reload.
    /// </summary>
    internal class FunctionKeyDataAccess : BaseAccess
    {
        #region Properity

        /// <summary>
        /// Resolved lazily in ToGetData; ToSaveData and the private setters use it directly, so
        /// ToGetData must have run first.
        /// </summary>
        private IKeyboard _FunctionKeyCOM;
        /// <summary>
        /// Device values as last read or successfully written. ToSaveData uses it as the baseline
        /// for detecting changes, and as the value copied back into the edited model when a write
        /// fails.
        /// </summary>
        private FunctionKeyModel _CurrentInfo;
        /// <summary>
        /// Default values read alongside the current ones. Most support flags are assigned to both
        /// models at once, but item values come from the separate current and default fields of the
        /// device structures.
        /// </summary>
        private FunctionKeyModel _DefaultInfo;
        /// <summary>
        /// Created on first access of Instance, with no locking around the creation.
        /// </summary>
        private static FunctionKeyDataAccess _instance = null;

        /// <summary>
        /// Reading this while the models are still null triggers a full ToGetData load, which
        /// creates and fills both models. The first read of either CurrentInfo or DefaultInfo pays
        /// for the whole device query; later reads return the cached object.
        /// </summary>
        public FunctionKeyModel CurrentInfo
        {
            get
            {
                if (_CurrentInfo == null)
                {
                    ToGetData();
                }
                return _CurrentInfo;
            }
        }
        /// <summary>
        /// Shares the same lazy load as CurrentInfo. After either property has been read once, both
        /// backing fields are non-null and these getters do no further device reads.
        /// </summary>
        public FunctionKeyModel DefaultInfo
        {
            get
            {
                if (_DefaultInfo == null)
                {
                    ToGetData();
                }
                return _DefaultInfo;
            }
        }
        #endregion

        #region Instance

        /// <summary>
        /// Lazily creates the single instance. Construction does no device work; that waits until
        /// ToGetData or one of the info properties runs.
        /// </summary>
        public static FunctionKeyDataAccess Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FunctionKeyDataAccess();
                }
                return _instance;
            }
        }

        #endregion

        #region Implement Interface

        /// <summary>
        /// Loads settings in a fixed order because later steps read support flags set by earlier
        /// ones. Tab support gates everything, and the notification item's support decides whether
        /// the per-item toast reads run. The final check combines the three top-level items to
        /// decide whether the tab stays visible. Device calls sit in try blocks, so a failure marks
        /// the affected item hidden instead of aborting the load.
        /// </summary>
        public override void ToGetData()
        {

            LogHelper.WriteWithMethod("Enter");
            // Existing models are reused rather than replaced, so a second call refreshes the same
            // objects that callers may already hold.
            if (null == _CurrentInfo)
            {
                _CurrentInfo = new FunctionKeyModel();
            }
            if (null == _DefaultInfo)
            {
                _DefaultInfo = new FunctionKeyModel();
            }
            if (null == _FunctionKeyCOM)
            {
                // If the shared object does not implement IKeyboard, the as cast leaves this null.
                // The next call then throws inside the try, and the tab ends up hidden.
                _FunctionKeyCOM = App.MainFunctionCOM as IKeyboard;
            }
            // Starting at Hide means the tab stays hidden unless the device call reports
            // otherwise.
            ENUM_COMMON_ITEM_SUPPORT enumSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            try
            {
                _FunctionKeyCOM.GetTabKeyboardSupportType(ref enumSupport);
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = enumSupport;
            }
            catch
            {
                _DefaultInfo.TabSupportType
                    = _CurrentInfo.TabSupportType
                    = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            // With the tab hidden, no item fields are read, so item values in both models keep
            // whatever they held before. The exit log line is also skipped on this path.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
                return;
            }
            else
            {
                // Name and launch path are set only once the tab is known not to be hidden.
                _CurrentInfo.TabName
                  = _DefaultInfo.TabName
                  = LeftButtonName.FunctionKey;
                _CurrentInfo.TabLaunchName
                    = _DefaultInfo.TabLaunchName
                    = "/FunctionKey";
                // One structure carries support, current setting, default setting, supported-types
                // mask and reboot flag for the function-key mode item.
                STRUCT_COMMON_ITEM_INFOR structInfor = new STRUCT_COMMON_ITEM_INFOR();
                try
                {
                    _FunctionKeyCOM.GetKeyboardFunctionKeysType(ref structInfor);
                    _CurrentInfo.ItemFunctionKeysModeSupport
                        = _DefaultInfo.ItemFunctionKeysModeSupport
                        = structInfor.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemFunctionKeysModeSupport)
                    {
                        // Current and default values come from different fields of the same
                        // structure, so the two models can differ here, while support and the
                        // reboot flag are shared.
                        _CurrentInfo.ItemFunctionKeysModeValue
                            = (int)structInfor.CurrentSetting.KeyboardFunctionKeysType;
                        _DefaultInfo.ItemFunctionKeysModeValue
                            = (int)structInfor.DefaultSetting.KeyboardFunctionKeysType;
                        _CurrentInfo.ItemFunctionKeysModeReboot
                            = _DefaultInfo.ItemFunctionKeysModeReboot
                            = (EnumTrueFalse)structInfor.bNeedReboot;
                        // Clearing first stops a repeated ToGetData from appending a second copy
                        // of each option. Both lists then receive the same SettingModel instances,
                        // so a change to one option object shows through both models.
                        _CurrentInfo.ItemFunctionKeysModeList.Clear();
                        _DefaultInfo.ItemFunctionKeysModeList.Clear();
                        List<SettingModel> modeList = InitFunctionKeysModeList(structInfor.iSupportTypes);
                        modeList.ForEach((SettingModel p) =>
                            {
                                _CurrentInfo.ItemFunctionKeysModeList.Add(p);
                                _DefaultInfo.ItemFunctionKeysModeList.Add(p);
                            });
                    }
                }
                catch
                {
                    // A failure anywhere in the block hides the function-key mode item, including
                    // a missing resource string in InitFunctionKeysModeList. Fields assigned
                    // before the failure keep their new values.
                    _CurrentInfo.ItemFunctionKeysModeSupport
                        = _DefaultInfo.ItemFunctionKeysModeSupport
                        = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
                // F12 and notification are each read in their own method with their own try, so
                // either can fail without affecting the other.
                GetF12KeyData();
                GetToastNotificationData();
                // The seven per-item toast switches and their status are read only when the master
                // notification item is hidden. GetItemToastSettingData must run before
                // GetItemStatusData, because the status reads skip items it marked hidden.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemToastNotificationSupport)
                {
                    GetItemToastSettingData();
                    GetItemStatusData();
                }
                // Hides the tab when the function-key mode and F12 items are hidden and the master
                // notification item is shown. For example, mode Hide, F12 Hide and notification
                // Show gives a hidden tab. Notification Hide keeps the tab unless
                // GetItemToastSettingData hid it.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemFunctionKeysModeSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemF12KeySupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemToastNotificationSupport)
                {
                    _CurrentInfo.TabSupportType
                        = _DefaultInfo.TabSupportType
                        = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
                LogHelper.WriteWithMethod("Return");
                return;
            }
        }

        /// <summary>
        /// Writes back each top-level item whose support is Show and whose edited value differs
        /// from the current one, then updates _CurrentInfo. Returns false when the model has the
        /// wrong type, the tab is not shown, or any of the three top-level writes fails; per-item
        /// toast writes never change the result. Failed items are reverted in the edited model and
        /// queued on App.ExceptionList.
        /// </summary>
        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");
            // The as check also rejects null. _CurrentInfo must already be loaded, because it is
            // read directly rather than through CurrentInfo.
            if (null == infoModel as FunctionKeyModel
                || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }
            // Starts true and only ever moves to false. One failed item makes the whole save
            // report failure, while later items are still attempted.
            bool isSet = true;
            FunctionKeyModel setInfo = infoModel as FunctionKeyModel;
            // Comparing against _CurrentInfo rather than _DefaultInfo means an unchanged value
            // causes no device call.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemFunctionKeysModeSupport
                && setInfo.ItemFunctionKeysModeValue != _CurrentInfo.ItemFunctionKeysModeValue)
            {
                try
                {
                    // The int stored in the model is cast straight to the device enum; these int
                    // values come from the options built by InitFunctionKeysModeList.
                    _FunctionKeyCOM.SetKeyboardFunctionKeysType(
                        (ENUM_KEYBOARD_FUNCTION_KEYS_TYPE)setInfo.ItemFunctionKeysModeValue
                        );
                    _CurrentInfo.ItemFunctionKeysModeValue = setInfo.ItemFunctionKeysModeValue;
                    // A successful mode change on an item that needs a reboot sets the
                    // application-wide restart flag. Nothing here clears it, so changing back
                    // later does not unset it.
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemFunctionKeysModeReboot
                        && false == App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                    // Any value other than the special-function mode is logged as standard mode,
                    // whatever the supported list contains.
                    string strValue = (int)ENUM_KEYBOARD_FUNCTION_KEYS_TYPE.Keyboard_Special_Function_Mode == setInfo.ItemFunctionKeysModeValue
                        ? "Special Function key Mode"
                        : "Standard F1-F12 Mode";
                    OutputEventLog("Function Key", "Function Key Mode", strValue, setInfo.ItemFunctionKeysModeValue);
                }
                catch (Exception exception)
                {
                    // Copying the current value back leaves the edited model matching the setting
                    // the device still holds.
                    setInfo.ItemFunctionKeysModeValue = _CurrentInfo.ItemFunctionKeysModeValue;
                    if (isSet)
                    {
                        isSet = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("Keyboard_Function_Keys_Label", exception));
                }
            }
            // The F12 value is cast to ENUM_COMMON_ITEM_ENABLE for the device call, so the models
            // hold that enum's integer value.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemF12KeySupport
                && setInfo.ItemF12KeyValue != _CurrentInfo.ItemF12KeyValue)
            {
                try
                {
                    _FunctionKeyCOM.SetKeyboardF12KeyType((ENUM_COMMON_ITEM_ENABLE)setInfo.ItemF12KeyValue);
                    _CurrentInfo.ItemF12KeyValue = setInfo.ItemF12KeyValue;
                    OutputEventLog("Function Key", "F12 Key", setInfo.ItemF12KeyValue);
                }
                catch (Exception exception)
                {
                    LogHelper.WriteException(exception);
                    setInfo.ItemF12KeyValue = _CurrentInfo.ItemF12KeyValue;
                    if (isSet)
                    {
                        isSet = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("Keyboard_F12Key_Label", exception));
                }
            }
            // Notification support picks the save path. When Show, only the master switch is
            // written here. When Hide, the else branch writes the per-item switches instead. When
            // Show but unchanged, neither path runs.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemToastNotificationSupport
                && setInfo.ItemToastNotificationValue != _CurrentInfo.ItemToastNotificationValue)
            {
                LogHelper.WriteWithFileInfo("Notification item");
                try
                {
                    _FunctionKeyCOM.SetKeyboardToastNotifyType(
                        (ENUM_COMMON_ITEM_ENABLE)setInfo.ItemToastNotificationValue
                        );
                    _CurrentInfo.ItemToastNotificationValue
                        = setInfo.ItemToastNotificationValue;
                    OutputEventLog("Function Key", "Notification", setInfo.ItemToastNotificationValue);
                }
                catch (Exception exception)
                {
                    LogHelper.WriteException(exception);
                    setInfo.ItemToastNotificationValue
                        = _CurrentInfo.ItemToastNotificationValue;
                    if (isSet)
                    {
                        isSet = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("Keyboard_ToastNotification_Label"));
                }
            }
            else if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemToastNotificationSupport)
            {
                // Passes the original model. SetItemToastSettingData repeats the cast and writes
                // each changed per-item switch, but its failures are only logged and do not affect
                // isSet.
                SetItemToastSettingData(infoModel);
            }
            LogHelper.WriteWithMethod("Return");
            return isSet;
        }

        #endregion

        #region Private Function

        /// <summary>
        /// Builds the selectable function-key modes from a mask: bit 0 adds the special-function
        /// mode and bit 1 the standard F1-F12 mode, in that order. For example, 3 yields both
        /// entries, 2 only standard, and 0 an empty list. Each entry's text is the application
        /// resource keyed by the enum member's name. FindResource throws when that key is missing,
        /// and the caller's catch turns that into a hidden mode item.
        /// </summary>
        private List<SettingModel> InitFunctionKeysModeList(int iSupportTypes)
        {
            List<SettingModel> tmpList = new List<SettingModel>();
            Application app = Application.Current;
            if (0 != (iSupportTypes & 0x01))
            {
                tmpList.Add(
                    new SettingModel
                    {
                        Text = (string)(app.FindResource(ENUM_KEYBOARD_FUNCTION_KEYS_TYPE.Keyboard_Special_Function_Mode.ToString())),
                        Value = (int)ENUM_KEYBOARD_FUNCTION_KEYS_TYPE.Keyboard_Special_Function_Mode
                    });
            }
            if (0 != (iSupportTypes & 0x02))
            {

                tmpList.Add(
                    new SettingModel
                    {
                        Text = (string)(app.FindResource(ENUM_KEYBOARD_FUNCTION_KEYS_TYPE.Keyboard_Standard_F1_F12_Mode.ToString())),
                        Value = (int)ENUM_KEYBOARD_FUNCTION_KEYS_TYPE.Keyboard_Standard_F1_F12_Mode
                    });
            }
            return tmpList;
        }

        /// <summary>
        /// Decodes the per-item toast switches from two packed words, one for current and one for
        /// default settings. Each item owns a two-bit field at shift 0, 2, 4, 6, 8, 10 or 12:
        /// touchpad, power plan, wireless, backlight, numeric, cursor and power cooling. In the
        /// default word, the field's high bit marks the item supported; in each word, the low bit
        /// holds its on/off value.
        /// </summary>
        private void GetItemToastSettingData()
        {
            STRUCT_KB_ITEM_TOAST_SETTING_INFOR structInfo = new STRUCT_KB_ITEM_TOAST_SETTING_INFOR();
            try
            {
                // A failed read is only logged. The structure keeps its zeroed initial state,
                // which the check below treats as no items, hiding the whole tab.
                _FunctionKeyCOM.GetAllItemToastSettingType(ref structInfo);
            }
            catch (Exception exception)
            {
                LogHelper.WriteException(exception);
            }
            // Both words zero hides the tab and leaves every item support flag as it was.
            if (0 == structInfo.dwCurrentSettings && 0 == structInfo.dwDefaultSettings)
            {
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType =
                     ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            else
            {
                // Support comes only from the default word. For example, a default word of 0x0B
                // (binary 1011) gives touchpad field 11 and power plan field 10, so both are
                // supported. A field of 01 leaves its item hidden even though the value bit is
                // set.
                _CurrentInfo.ItemTouchPadSupport = _DefaultInfo.ItemTouchPadSupport =
                    0 < (structInfo.dwDefaultSettings & 0x02) ?
                    ENUM_COMMON_ITEM_SUPPORT.Support_Show :
                    ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                _CurrentInfo.ItemPowerPlanSupport = _DefaultInfo.ItemPowerPlanSupport =
                    0 < ((structInfo.dwDefaultSettings >> 2) & 0x02) ?
                    ENUM_COMMON_ITEM_SUPPORT.Support_Show :
                    ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                _CurrentInfo.ItemWirelessSupport = _DefaultInfo.ItemWirelessSupport =
                    0 < ((structInfo.dwDefaultSettings >> 4) & 0x02) ?
                    ENUM_COMMON_ITEM_SUPPORT.Support_Show :
                    ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                _CurrentInfo.ItemBacklightSupport = _DefaultInfo.ItemBacklightSupport =
                    0 < ((structInfo.dwDefaultSettings >> 6) & 0x02) ?
                    ENUM_COMMON_ITEM_SUPPORT.Support_Show :
                    ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                _CurrentInfo.ItemNumericSupport = _DefaultInfo.ItemNumericSupport =
                    0 < ((structInfo.dwDefaultSettings >> 8) & 0x02) ?
                    ENUM_COMMON_ITEM_SUPPORT.Support_Show :
                    ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                _CurrentInfo.ItemCursorSupport = _DefaultInfo.ItemCursorSupport =
                    0 < ((structInfo.dwDefaultSettings >> 10) & 0x02) ?
                    ENUM_COMMON_ITEM_SUPPORT.Support_Show :
                    ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                _CurrentInfo.ItemPowerCoolingSupport = _DefaultInfo.ItemPowerCoolingSupport =
                    0 < ((structInfo.dwDefaultSettings >> 12) & 0x02) ?
                    ENUM_COMMON_ITEM_SUPPORT.Support_Show :
                    ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

                // Values take the low bit of each field. The cast binds before the shift and the
                // shift before the mask, so each line reads ((int)word >> n) & 1. For example, a
                // current word of 0x04 gives power plan 1 and every other item 0.
                _CurrentInfo.ItemToastTouchPadValue =
                   (int)structInfo.dwCurrentSettings & 0x01;
                _CurrentInfo.ItemToastPowerPlanValue =
                    (int)structInfo.dwCurrentSettings >> 2 & 0x01;
                _CurrentInfo.ItemToastWirelessValue =
                    (int)structInfo.dwCurrentSettings >> 4 & 0x01;
                _CurrentInfo.ItemToastBacklightValue =
                    (int)structInfo.dwCurrentSettings >> 6 & 0x01;
                _CurrentInfo.ItemToastNumericValue =
                    (int)structInfo.dwCurrentSettings >> 8 & 0x01;
                _CurrentInfo.ItemToastCursorValue =
                    (int)structInfo.dwCurrentSettings >> 10 & 0x01;
                _CurrentInfo.ItemToastPowerCoolingValue =
                   (int)structInfo.dwCurrentSettings >> 12 & 0x01;

                // The same decoding on the default word fills the default model's values, which
                // may differ from the current ones decoded above.
                _DefaultInfo.ItemToastTouchPadValue =
                   (int)structInfo.dwDefaultSettings & 0x01;
                _DefaultInfo.ItemToastPowerPlanValue =
                    (int)structInfo.dwDefaultSettings >> 2 & 0x01;
                _DefaultInfo.ItemToastWirelessValue =
                    (int)structInfo.dwDefaultSettings >> 4 & 0x01;
                _DefaultInfo.ItemToastBacklightValue =
                    (int)structInfo.dwDefaultSettings >> 6 & 0x01;
                _DefaultInfo.ItemToastNumericValue =
                    (int)structInfo.dwDefaultSettings >> 8 & 0x01;
                _DefaultInfo.ItemToastCursorValue =
                    (int)structInfo.dwDefaultSettings >> 10 & 0x01;
                _DefaultInfo.ItemToastPowerCoolingValue =
                    (int)structInfo.dwDefaultSettings >> 12 & 0x01;
            }
        }


        /// <summary>
        /// Writes each per-item toast switch whose support is not Hide and whose edited value
        /// differs from the current one. The order is backlight, cursor, numeric, power plan,
        /// touchpad, wireless, power cooling. Each item has its own try, so a failure reverts only
        /// that item in the edited model and the rest are still written. Nothing is added to
        /// App.ExceptionList and no result is returned.
        /// </summary>
        private void SetItemToastSettingData(BaseModel infoModel)
        {
            // Checks the default model's tab flag; ToGetData and GetItemToastSettingData always
            // assign the tab flag to both models together.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _DefaultInfo.TabSupportType)
            {
                return;
            }
            // The only shown caller has already confirmed the model is a FunctionKeyModel before
            // reaching this cast.
            FunctionKeyModel setInfo = infoModel as FunctionKeyModel;
            // Items are written when support is anything but Hide, whereas ToSaveData's top-level
            // items require Show.
            if (setInfo.ItemToastBacklightValue != _CurrentInfo.ItemToastBacklightValue
                && ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemBacklightSupport)
            {
                LogHelper.WriteWithFileInfo("Set Backlight Value");
                try
                {
                    _FunctionKeyCOM.SetItemToastSettingType(
                        ENUM_KEYBOARD_ITEM_TYPE.ITEM_Backlight,
                        (ENUM_COMMON_ITEM_ENABLE)setInfo.ItemToastBacklightValue);
                    // The current model changes only after the device call returns, so it keeps
                    // matching what the device holds.
                    _CurrentInfo.ItemToastBacklightValue
                        = setInfo.ItemToastBacklightValue;
                    OutputEventLog("Function Key", "Notification->Keyboard Backlight", setInfo.ItemToastBacklightValue);
                }
                catch (Exception exception)
                {
                    LogHelper.WriteException(exception);
                    setInfo.ItemToastBacklightValue
                        = _CurrentInfo.ItemToastBacklightValue;
                }
            }
            if (setInfo.ItemToastCursorValue != _CurrentInfo.ItemToastCursorValue
                && ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemCursorSupport
                )
            {
                LogHelper.WriteWithFileInfo("Set Cursor Value");
                try
                {
                    _FunctionKeyCOM.SetItemToastSettingType(
                        ENUM_KEYBOARD_ITEM_TYPE.ITEM_CursorOverlay,
                        (ENUM_COMMON_ITEM_ENABLE)setInfo.ItemToastCursorValue);
                    _CurrentInfo.ItemToastCursorValue = setInfo.ItemToastCursorValue;
                    OutputEventLog("Function Key", "Notification->Cursor Overlay", setInfo.ItemToastCursorValue);
                }
                catch (Exception exception)
                {
                    LogHelper.WriteException(exception);
                    setInfo.ItemToastCursorValue = _CurrentInfo.ItemToastCursorValue;
                }
            }
            if (setInfo.ItemToastNumericValue != _CurrentInfo.ItemToastNumericValue
                && ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemNumericSupport
                )
            {
                LogHelper.WriteWithFileInfo("Set Numeric Value");
                try
                {
                    _FunctionKeyCOM.SetItemToastSettingType(
                        ENUM_KEYBOARD_ITEM_TYPE.ITEM_NumericOverlay,
                        (ENUM_COMMON_ITEM_ENABLE)setInfo.ItemToastNumericValue);
                    _CurrentInfo.ItemToastNumericValue = setInfo.ItemToastNumericValue;
                    OutputEventLog("Function Key", "Notification->Numeric Overlay", setInfo.ItemToastNumericValue);
                }
                catch (Exception exception)
                {
                    LogHelper.WriteException(exception);
                    setInfo.ItemToastNumericValue = _CurrentInfo.ItemToastNumericValue;
                }
            }
            if (setInfo.ItemToastPowerPlanValue != _CurrentInfo.ItemToastPowerPlanValue
                && ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemPowerPlanSupport
                )
            {
                LogHelper.WriteWithFileInfo("Set Power Plan Value");
                try
                {
                    _FunctionKeyCOM.SetItemToastSettingType(
                        ENUM_KEYBOARD_ITEM_TYPE.ITEM_PowerPlan,
                        (ENUM_COMMON_ITEM_ENABLE)setInfo.ItemToastPowerPlanValue);
                    _CurrentInfo.ItemToastPowerPlanValue = setInfo.ItemToastPowerPlanValue;
                    OutputEventLog("Function Key", "Notification->Power Plan", setInfo.ItemToastPowerPlanValue);
                }
                catch (Exception exception)
                {
                    LogHelper.WriteException(exception);
                    setInfo.ItemToastPowerPlanValue = _CurrentInfo.ItemToastPowerPlanValue;
                }
            }
            if (setInfo.ItemToastTouchPadValue != _CurrentInfo.ItemToastTouchPadValue
                && ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemTouchPadSupport
                )
            {
                LogHelper.WriteWithFileInfo("Set Touch Pad Value");
                try
                {
                    _FunctionKeyCOM.SetItemToastSettingType(
                        ENUM_KEYBOARD_ITEM_TYPE.ITEM_TouchPad,
                        (ENUM_COMMON_ITEM_ENABLE)(setInfo.ItemToastTouchPadValue));
                    _CurrentInfo.ItemToastTouchPadValue = setInfo.ItemToastTouchPadValue;
                    OutputEventLog("Function Key", "Notification->Touchpad", setInfo.ItemToastTouchPadValue);
                }
                catch (Exception exception)
                {
                    LogHelper.WriteException(exception);
                    setInfo.ItemToastTouchPadValue = _CurrentInfo.ItemToastTouchPadValue;
                }
            }
            if (setInfo.ItemToastWirelessValue != _CurrentInfo.ItemToastWirelessValue
                && ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemWirelessSupport
                )
            {
                LogHelper.WriteWithFileInfo("Set Wireless Value");
                try
                {
                    _FunctionKeyCOM.SetItemToastSettingType(
                        ENUM_KEYBOARD_ITEM_TYPE.ITEM_Wireless,
                        (ENUM_COMMON_ITEM_ENABLE)setInfo.ItemToastWirelessValue);
                    _CurrentInfo.ItemToastWirelessValue = setInfo.ItemToastWirelessValue;
                    OutputEventLog("Function Key", "Notification->Wireless", setInfo.ItemToastWirelessValue);
                }
                catch (Exception exception)
                {
                    LogHelper.WriteException(exception);
                    setInfo.ItemToastWirelessValue = _CurrentInfo.ItemToastWirelessValue;
                }
            }
            if (setInfo.ItemToastPowerCoolingValue != _CurrentInfo.ItemToastPowerCoolingValue
               && ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemPowerCoolingSupport
               )
            {
                LogHelper.WriteWithFileInfo("Set Power Cooling Value");
                try
                {
                    _FunctionKeyCOM.SetItemToastSettingType(
                        ENUM_KEYBOARD_ITEM_TYPE.ITEM_PowerCooling,
                        (ENUM_COMMON_ITEM_ENABLE)setInfo.ItemToastPowerCoolingValue);
                    _CurrentInfo.ItemToastPowerCoolingValue
                        = setInfo.ItemToastPowerCoolingValue;
                    OutputEventLog("Function Key", "Notification->Cooling Method", setInfo.ItemToastPowerCoolingValue);
                }
                catch (Exception exception)
                {
                    LogHelper.WriteException(exception);
                    setInfo.ItemToastPowerCoolingValue = _CurrentInfo.ItemToastPowerCoolingValue;
                }
            }
        }
        /// <summary>
        /// Refreshes the status of each per-item toast entry not already hidden, one device call
        /// per item. On success, the device's support answer replaces only the current model's
        /// flag. When that answer is Show, the status value is copied into both models. On failure,
        /// both models mark the item hidden. Items are independent, so one failed query hides just
        /// that item.
        /// </summary>
        public void GetItemStatusData()
        {
            // One structure is reused for all seven queries and is passed by reference to each
            // call before its fields are read.
            STRUCT_KB_ITEM_STATUS_INFOR structInfor = new STRUCT_KB_ITEM_STATUS_INFOR();
            try
            {
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemBacklightSupport)
                {
                    _FunctionKeyCOM.GetItemStatusType(ENUM_KEYBOARD_ITEM_TYPE.ITEM_Backlight, ref structInfor);
                    // Only _CurrentInfo takes the new support value here. After a successful query
                    // the two models' flags can differ, for example current Hide against default
                    // Show.
                    _CurrentInfo.ItemBacklightSupport = structInfor.IsSupport;
                    LogHelper.WriteWithFileInfo(structInfor.IsSupport.ToString());
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemBacklightSupport)
                    {
                        _CurrentInfo.ItemStatusBacklightValue
                            = _DefaultInfo.ItemStatusBacklightValue
                            = (ENUM_KEYBOARD_ITEM_STATUS_TYPE)structInfor.StatusType.KB_BacklightType;
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteException(exception);
                _CurrentInfo.ItemBacklightSupport = _DefaultInfo.ItemBacklightSupport
                    = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            try
            {
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemCursorSupport)
                {
                    _FunctionKeyCOM.GetItemStatusType(ENUM_KEYBOARD_ITEM_TYPE.ITEM_CursorOverlay, ref structInfor);
                    _CurrentInfo.ItemCursorSupport = structInfor.IsSupport;
                    LogHelper.WriteWithFileInfo(structInfor.IsSupport.ToString());
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemCursorSupport)
                    {
                        _CurrentInfo.ItemStatusCursorValue
                            = _DefaultInfo.ItemStatusCursorValue
                            = (ENUM_KEYBOARD_ITEM_STATUS_TYPE)structInfor.StatusType.KB_CursorOverlayType;
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteException(exception);
                _CurrentInfo.ItemCursorSupport = _DefaultInfo.ItemCursorSupport
                    = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            try
            {
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemNumericSupport)
                {
                    _FunctionKeyCOM.GetItemStatusType(ENUM_KEYBOARD_ITEM_TYPE.ITEM_NumericOverlay, ref structInfor);
                    _CurrentInfo.ItemNumericSupport = structInfor.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemNumericSupport)
                    {
                        _CurrentInfo.ItemStatusNumericValue
                           = _DefaultInfo.ItemStatusNumericValue
                           = (ENUM_KEYBOARD_ITEM_STATUS_TYPE)structInfor.StatusType.KB_NumericOverlayType;
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteException(exception);
                _CurrentInfo.ItemNumericSupport = _DefaultInfo.ItemNumericSupport
                    = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            try
            {
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemPowerPlanSupport)
                {
                    _FunctionKeyCOM.GetItemStatusType(ENUM_KEYBOARD_ITEM_TYPE.ITEM_PowerPlan, ref structInfor);
                    _CurrentInfo.ItemPowerPlanSupport = structInfor.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemPowerPlanSupport)
                    {
                        // Power plan keeps the raw status value without the enum cast used by the
                        // other items, plus the device's description text.
                        _CurrentInfo.ItemStatusPowerPlanValue
                            = _DefaultInfo.ItemStatusPowerPlanValue
                            = structInfor.StatusType.KB_PowerPlanType;
                        _CurrentInfo.ItemStatusPowerPlanText
                         = _DefaultInfo.ItemStatusPowerPlanText
                         = structInfor.strStatusDes;
                        LogHelper.WriteWithFileInfo(structInfor.strStatusDes);

                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteException(exception);
                _CurrentInfo.ItemPowerPlanSupport = _DefaultInfo.ItemPowerPlanSupport
                    = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            try
            {
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemTouchPadSupport)
                {
                    _FunctionKeyCOM.GetItemStatusType(ENUM_KEYBOARD_ITEM_TYPE.ITEM_TouchPad, ref structInfor);
                    _CurrentInfo.ItemTouchPadSupport = structInfor.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemTouchPadSupport)
                    {
                        _CurrentInfo.ItemStatusTouchPadValue
                           = _DefaultInfo.ItemStatusTouchPadValue
                           = (ENUM_KEYBOARD_ITEM_STATUS_TYPE)structInfor.StatusType.KB_TouchPadType;
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteException(exception);
                _CurrentInfo.ItemTouchPadSupport = _DefaultInfo.ItemTouchPadSupport
                    = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            try
            {
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemWirelessSupport)
                {
                    _FunctionKeyCOM.GetItemStatusType(ENUM_KEYBOARD_ITEM_TYPE.ITEM_Wireless, ref structInfor);
                    _CurrentInfo.ItemWirelessSupport = structInfor.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemWirelessSupport)
                    {
                        _CurrentInfo.ItemStatusWirelessValue
                           = _DefaultInfo.ItemStatusWirelessValue
                           = (ENUM_KEYBOARD_ITEM_STATUS_TYPE)structInfor.StatusType.KB_WirelessType;
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteException(exception);
                _CurrentInfo.ItemWirelessSupport = _DefaultInfo.ItemWirelessSupport
                    = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            try
            {
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemPowerCoolingSupport)
                {
                    _FunctionKeyCOM.GetItemStatusType(ENUM_KEYBOARD_ITEM_TYPE.ITEM_PowerCooling, ref structInfor);
                    _CurrentInfo.ItemPowerCoolingSupport = structInfor.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemPowerCoolingSupport)
                    {
                        // Power cooling, like power plan, stores the raw status value and
                        // description, and also keeps a title text from the device.
                        _CurrentInfo.ItemStatusPowerCoolingValue
                          = _DefaultInfo.ItemStatusPowerCoolingValue
                          = structInfor.StatusType.KB_PowerCoolingType;
                        _CurrentInfo.ItemStatusPowerCoolingText
                         = _DefaultInfo.ItemStatusPowerCoolingText
                         = structInfor.strStatusDes;
                        _CurrentInfo.ItemStatusPowerCoolingTitle
                         = _DefaultInfo.ItemStatusPowerCoolingTitle
                         = structInfor.strTitleDes;
                        LogHelper.WriteWithFileInfo(structInfor.strStatusDes);
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteException(exception);
                _CurrentInfo.ItemPowerCoolingSupport = _DefaultInfo.ItemPowerCoolingSupport
                    = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
        }
        /// <summary>
        /// Reads the master toast-notification item. Support goes to both models; values and reboot
        /// flag are taken only when it is not hidden. A failed read hides the item, which makes
        /// ToGetData load the per-item switches instead.
        /// </summary>
        private void GetToastNotificationData()
        {
            STRUCT_COMMON_ITEM_INFOR structInfor = new STRUCT_COMMON_ITEM_INFOR();
            try
            {
                _FunctionKeyCOM.GetKeyboardToastNotifyType(ref structInfor);
                _CurrentInfo.ItemToastNotificationSupport
                    = _DefaultInfo.ItemToastNotificationSupport
                    = structInfor.IsSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide
                    != _CurrentInfo.ItemToastNotificationSupport)
                {
                    _CurrentInfo.ItemToastNotificationValue
                        = (int)structInfor.CurrentSetting.KeyboardToastNotifyType;
                    _DefaultInfo.ItemToastNotificationValue
                        = (int)structInfor.DefaultSetting.KeyboardToastNotifyType;
                    _CurrentInfo.ItemToastNotificationReboot
                        = _DefaultInfo.ItemToastNotificationReboot
                        = (EnumTrueFalse)structInfor.bNeedReboot;
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteException(exception);
                _CurrentInfo.ItemToastNotificationSupport
                    = _DefaultInfo.ItemToastNotificationSupport
                    = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
        }
        /// <summary>
        /// Reads the F12 key item in the same way: shared support flag, separate current and
        /// default values, shared reboot flag, and hidden on any failure. ToSaveData does not
        /// consult this item's reboot flag, unlike the function-key mode's.
        /// </summary>
        private void GetF12KeyData()
        {
            STRUCT_COMMON_ITEM_INFOR structInfor = new STRUCT_COMMON_ITEM_INFOR();
            try
            {
                _FunctionKeyCOM.GetKeyboardF12KeyType(ref structInfor);
                _CurrentInfo.ItemF12KeySupport
                    = _DefaultInfo.ItemF12KeySupport
                    = structInfor.IsSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide
                    != _CurrentInfo.ItemF12KeySupport)
                {
                    _CurrentInfo.ItemF12KeyValue = (int)structInfor.CurrentSetting.KeyboardF12KeyType;
                    _DefaultInfo.ItemF12KeyValue = (int)structInfor.DefaultSetting.KeyboardF12KeyType;
                    _CurrentInfo.ItemF12KeyReboot = _DefaultInfo.ItemF12KeyReboot = (EnumTrueFalse)structInfor.bNeedReboot;
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteException(exception);
                _CurrentInfo.ItemF12KeySupport = _DefaultInfo.ItemF12KeySupport =
                    ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
        }
        #endregion
    }
}
