/*
 * Reads keyboard settings from a COM interface into two models, one holding current values and one
 * holding defaults, and writes changed values back. Either property getter loads both models
 * through ToGetData on first access. ToGetData first decides whether the Keyboard tab is shown,
 * then queries each of four items and hides the tab when all four report Support_Hide. ToSaveData
 * compares a caller's model against the loaded current values and sends only changed, shown items
 * to the COM interface, recording failures in App.ExceptionList. ToGetData must run before
 * ToSaveData, which reads _CurrentInfo and _KeyboardCOM directly.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using LanvoLor.Model;
using LanvoLor.Base;
using ZenveLia;
using EltaLin;

namespace LanvoLor.DataAccess
{
    /// <summary>
    /// Keyboard data access layer.
    /// </summary>
    public class KeyboardDataAccess : BaseAccess
    {
        /// <summary>
        /// Assigned in ToGetData from App.MainFunctionCOM with an "as" cast, so it is null when
        /// that object does not implement IKeyboard.
        /// </summary>
        private IKeyboard _KeyboardCOM;

        /// <summary>
        /// Filled together with _DefaultInfo by ToGetData; ToSaveData updates only this model after
        /// each successful write.
        /// </summary>
        private KeyboardModel _CurrentInfo;
        /// <summary>
        /// Get the current setting info.
        /// </summary>
        public KeyboardModel CurrentInfo
        {
            get
            {
                // ToGetData creates both models before doing anything else, so one call leaves
                // this field and _DefaultInfo non-null and later reads of either property skip the
                // reload.
                if (null == _CurrentInfo)
                {
                    ToGetData();
                }

                return _CurrentInfo;
            }
        }

        private KeyboardModel _DefaultInfo;
        /// <summary>
        /// Get the default setting info.
        /// </summary>
        public KeyboardModel DefaultInfo
        {
            get
            {
                if (null == _DefaultInfo)
                {
                    ToGetData();
                }

                return _DefaultInfo;
            }
        }

        /// <summary>
        /// Created on the first read of Instance; the constructor is public, so other instances can
        /// still be made directly.
        /// </summary>
        private static KeyboardDataAccess _instance;
        /// <summary>
        /// Initialize instance.
        /// </summary>
        public static KeyboardDataAccess Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new KeyboardDataAccess();
                return _instance;
            }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public KeyboardDataAccess()
        {
        }

        /// <summary>
        /// Fills both models in place, reusing existing model objects, so it can be called again to
        /// refresh without replacing the references held by callers.
        /// </summary>
        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");
            // Initialize Model.
            if (null == _CurrentInfo)
            {
                _CurrentInfo = new KeyboardModel();
            }
            if (null == _DefaultInfo)
            {
                _DefaultInfo = new KeyboardModel();
            }

            // Initialize COM API.
            if (null == _KeyboardCOM)
            {
                _KeyboardCOM = App.MainFunctionCOM as IKeyboard;
            }

            // User Mode
            if (App.IsUserMode)
            {
                // In user mode the tab is always shown and no COM query runs; the item fields are
                // left as the models already hold them.
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
                _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.Keyboard;
                _CurrentInfo.TabLaunchName = _DefaultInfo.TabLaunchName = "/Keyboard";

                return;
            }

            #region [ Step 1 ] - Get Tab Information

            // Starts as Support_Hide so the tab stays hidden if the call returns without changing
            // the ref value.
            ENUM_COMMON_ITEM_SUPPORT enTab = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

            // Try to get tab support or not.
            try
            {
                // Get current setting 
                _KeyboardCOM.GetTabKeyboardSupportType(ref enTab);

                // Get tab support or not.
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = enTab;
            }
            catch (Exception)
            {
                // A failed query shows the tab rather than hiding it; the same fallback is used
                // for every item below.
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
            }

            // If not support the tab's items, return immediately.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
                // Returning here leaves TabName, TabLaunchName and all item fields unset for a
                // hidden tab.
                return;
            }

            _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.Keyboard;

            _CurrentInfo.TabLaunchName = _DefaultInfo.TabLaunchName = "/Keyboard";

            #endregion

            #region [ Step 2 ] - Get Item's Information

            // One struct is reused for all four queries, each call receiving it by ref; only
            // IsSupport is read when an item is hidden.
            STRUCT_COMMON_ITEM_INFOR enData = new STRUCT_COMMON_ITEM_INFOR();            

            // Item 1: Wake-up on Keyboard
            try
            {
                // Get support or not.
                _KeyboardCOM.GetKeyboardWakeUpType(ref enData);

                _DefaultInfo.ItemWakeupOnKeyboardSupport = _CurrentInfo.ItemWakeupOnKeyboardSupport = enData.IsSupport;

                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemWakeupOnKeyboardSupport)
                {
                    // Current and default values come from separate halves of the same struct and
                    // are stored as ints, so the models do not depend on the COM enum types.
                    _CurrentInfo.ItemWakeupOnKeyboardValue = (int)enData.CurrentSetting.KeyboardWakeUpType;
                    _DefaultInfo.ItemWakeupOnKeyboardValue = (int)enData.DefaultSetting.KeyboardWakeUpType;

                    // Only the wake-up item records a reboot flag; ToSaveData uses it to set
                    // App.IsNeedRestart.
                    _DefaultInfo.ItemWakeupOnKeyboardReboot = _CurrentInfo.ItemWakeupOnKeyboardReboot = (EnumTrueFalse)enData.bNeedReboot;
                }
                   
            }
            catch (Exception)
            {
                // On failure the item is marked shown, but its value fields keep whatever they
                // held before this call.
                _DefaultInfo.ItemWakeupOnKeyboardSupport = _CurrentInfo.ItemWakeupOnKeyboardSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
            }

            
            //Item2：Keyboard Battery
            try
            {
                _KeyboardCOM.GetKeyboardBatteryType(ref enData);

                _DefaultInfo.ItemKeyboardBatterySupport = _CurrentInfo.ItemKeyboardBatterySupport = enData.IsSupport;
                
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemKeyboardBatterySupport)
                {
                    _CurrentInfo.ItemKeyboardBatteryValue = (int)enData.CurrentSetting.KeyboardBatteryMonitorType;
                    _DefaultInfo.ItemKeyboardBatteryValue = (int)enData.DefaultSetting.KeyboardBatteryMonitorType;

                    LogHelper.Write(string.Format("current battery value: {0}", _CurrentInfo.ItemKeyboardBatteryValue));
                    LogHelper.Write(string.Format("default battery value: {0}", _DefaultInfo.ItemKeyboardBatteryValue));
                }
            }
            catch (Exception)
            {
                _DefaultInfo.ItemKeyboardBatterySupport = _CurrentInfo.ItemKeyboardBatterySupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
            }

            // Item3: Keyboard Dock Station
            try
            {
                // Get support or not.
                _KeyboardCOM.GetKeyboardDockStationType(ref enData);

                _DefaultInfo.ItemKeyboardDockStationSupport = _CurrentInfo.ItemKeyboardDockStationSupport = enData.IsSupport;

                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemKeyboardDockStationSupport)
                {
                    _CurrentInfo.ItemKeyboardDockStationValue = (int)enData.CurrentSetting.KeyboardDockStationType;
                    _DefaultInfo.ItemKeyboardDockStationValue = (int)enData.DefaultSetting.KeyboardDockStationType;

                    LogHelper.Write(string.Format("current dock station value: {0}", _CurrentInfo.ItemKeyboardDockStationValue));
                    LogHelper.Write(string.Format("default dock station value: {0}", _DefaultInfo.ItemKeyboardDockStationValue));
                }

            }
            catch (Exception)
            {
                _DefaultInfo.ItemKeyboardDockStationSupport = _CurrentInfo.ItemKeyboardDockStationSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
            }

            // Item4: Keyboard Backlight Brightness Control
            try
            {
                // Get support or not.
                _KeyboardCOM.GetKBBControlType(ref enData);

                _DefaultInfo.ItemKBBControlSupport = _CurrentInfo.ItemKBBControlSupport = enData.IsSupport;

                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemKBBControlSupport)
                {
                    _CurrentInfo.ItemKBBLevelValue = (int)enData.CurrentSetting.KBBControlType;
                    _DefaultInfo.ItemKBBLevelValue = (int)enData.DefaultSetting.KBBControlType;

                    // Both lists are cleared first so a repeated ToGetData call does not append a
                    // second set of levels.
                    _CurrentInfo.ItemKBBLevelList.Clear();
                    _DefaultInfo.ItemKBBLevelList.Clear();

                    // The same SettingModel objects are added to both lists, so editing an entry
                    // through one model changes it in the other.
                    List<SettingModel> lstTemp = InitKBBControlLevelList(enData.iSupportTypes);
                    lstTemp.ForEach(p =>
                    {
                        _CurrentInfo.ItemKBBLevelList.Add(p);
                        _DefaultInfo.ItemKBBLevelList.Add(p);
                    });
                }

            }
            catch (Exception)
            {
                _DefaultInfo.ItemKBBControlSupport = _CurrentInfo.ItemKBBControlSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show; 
            }         

            // If NO item is supported, the tab will NOT be supported.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemWakeupOnKeyboardSupport &&
                ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemKeyboardBatterySupport &&
                ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemKeyboardDockStationSupport &&
                ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemKBBControlSupport)
            {
                // Reached only when every item reported Support_Hide; since each catch sets
                // Support_Show, any failed query keeps the tab shown.
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            #endregion

            LogHelper.WriteWithMethod("Return");
        }

        /// <summary>
        /// Returns true when every attempted write succeeded or nothing differed; each item is
        /// tried even after an earlier one fails.
        /// </summary>
        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");
            // Anything other than exactly Support_Show rejects the save, so a hidden tab or an
            // unrecognised support value returns false without touching any item.
            if (!(infoModel is KeyboardModel)
                || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }

            bool bResult = true;
            // The caller's model is both read and written here: on a failed write its value is
            // reset to the current one.
            KeyboardModel TempSettingModel = infoModel as KeyboardModel;

            // Item 1: Wake-up on Keyboard
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemWakeupOnKeyboardSupport
                && TempSettingModel.ItemWakeupOnKeyboardValue != _CurrentInfo.ItemWakeupOnKeyboardValue)
            {
                // Skipped when the item is hidden or unchanged; for example, a current value of 1
                // and a model value of 1 makes no COM call, while a model value of 2 sends the
                // cast of 2.
                try
                {
                    _KeyboardCOM.SetKeyboardWakeUpType((ENUM_COMMON_ITEM_ENABLE)TempSettingModel.ItemWakeupOnKeyboardValue);

                    // Updated only after the COM call returns, so a later save compares against
                    // the value the COM interface actually accepted.
                    _CurrentInfo.ItemWakeupOnKeyboardValue = TempSettingModel.ItemWakeupOnKeyboardValue;

                    // Restart is requested only on a successful change of an item whose loaded
                    // reboot flag is Enum_True; the flag is never cleared here.
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemWakeupOnKeyboardReboot && !App.IsNeedRestart)
                        App.IsNeedRestart = true;
                    OutputEventLog("Keyboard", "Wake-up on Keyboard", TempSettingModel.ItemWakeupOnKeyboardValue);
                }
                catch (Exception ex)
                {
                    // Reverts the caller's value so whoever displays that model sees the setting
                    // that is still in effect.
                    TempSettingModel.ItemWakeupOnKeyboardValue = _CurrentInfo.ItemWakeupOnKeyboardValue;

                    if (bResult)
                    {
                        bResult = false;
                    }
                    // Failures are queued for later reporting rather than thrown, keyed by a label
                    // name, so the remaining items are still saved.
                    App.ExceptionList.Add(new SaveSettingsException("Keyboard_Wake_Up_Label", ex));
                }
            }
            //item2: Keyboard Battery
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemKeyboardBatterySupport
                && TempSettingModel.ItemKeyboardBatteryValue != _CurrentInfo.ItemKeyboardBatteryValue)
            {
                try
                {
                    // Uses the same enable enum as the wake-up item; the int is cast without range
                    // checking, so any stored number is passed through.
                    _KeyboardCOM.SetKeyboardBatteryType((ENUM_COMMON_ITEM_ENABLE)TempSettingModel.ItemKeyboardBatteryValue);

                    _CurrentInfo.ItemKeyboardBatteryValue = TempSettingModel.ItemKeyboardBatteryValue;

                    OutputEventLog("Keyboard", "Keyboard Battery", TempSettingModel.ItemKeyboardBatteryValue);
                }
                catch (Exception ex)
                {
                    TempSettingModel.ItemKeyboardBatteryValue = _CurrentInfo.ItemKeyboardBatteryValue;

                    if (bResult)
                    {
                        bResult = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("Keyboard_Battery_Label", ex));
                }
            }

            // Item 3: Keyboard Dock Station
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemKeyboardDockStationSupport
                && TempSettingModel.ItemKeyboardDockStationValue != _CurrentInfo.ItemKeyboardDockStationValue)
            {
                try
                {
                    _KeyboardCOM.SetKeyboardDockStationType((ENUM_COMMON_ITEM_ENABLE)TempSettingModel.ItemKeyboardDockStationValue);

                    _CurrentInfo.ItemKeyboardDockStationValue = TempSettingModel.ItemKeyboardDockStationValue;

                    OutputEventLog("Keyboard", "Keyboard Dock Station", TempSettingModel.ItemKeyboardDockStationValue);
                }
                catch (Exception ex)
                {
                    TempSettingModel.ItemKeyboardDockStationValue = _CurrentInfo.ItemKeyboardDockStationValue;

                    if (bResult)
                    {
                        bResult = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("Keyboard_Dock_Station_Label", ex));
                }
            }

            // Item 4: Keyboard Backlight Brightness Control
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemKBBControlSupport
                && TempSettingModel.ItemKBBLevelValue != _CurrentInfo.ItemKBBLevelValue)
            {
                try
                {
                    // Unlike the other items, this value is cast to the level enum whose members
                    // InitKBBControlLevelList uses as list values.
                    _KeyboardCOM.SetKBBControlType((ENUM_KBB_CONTROL_LEVEL_TYPE)TempSettingModel.ItemKBBLevelValue);

                    _CurrentInfo.ItemKBBLevelValue = TempSettingModel.ItemKBBLevelValue;

                    OutputEventLog("Keyboard", "Keyboard Backlight Brightness Control", TempSettingModel.ItemKBBLevelValue);
                }
                catch (Exception ex)
                {
                    // Same rollback as the other items: the caller's level returns to the last
                    // value the COM interface accepted.
                    TempSettingModel.ItemKBBLevelValue = _CurrentInfo.ItemKBBLevelValue;

                    if (bResult)
                    {
                        bResult = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("Keyboard_Backlight_Brightness_Control", ex));
                }
            }

            LogHelper.WriteWithMethod("Return");
            // A false result means at least one write threw; the corresponding exceptions are in
            // App.ExceptionList.
            return bResult;
        }
       
        /// <summary>
        /// Initialize Keyboard Backlight Brightness Control Level. (add description info.)
        /// </summary>
        /// <returns></returns>
        private List<SettingModel> InitKBBControlLevelList(int iSupportTypes)
        {
            // Builds three entries, Level_1 to Level_2 to Level_3 in that order, whatever
            // iSupportTypes holds.
            List<SettingModel> lstRet = new List<SettingModel>();

            // Inside this method the local app means the WPF Application, not the App class used
            // elsewhere.
            Application app = System.Windows.Application.Current;
           
            // Each entry's text is looked up by the enum member's name as a resource key;
            // FindResource throws if the key is missing, and a non-string resource gives null
            // text.
            lstRet.Add(new SettingModel
            {
                Text = app.FindResource(ENUM_KBB_CONTROL_LEVEL_TYPE.Keyboard_Backlight_Brightness_Control_Level_1.ToString()) as string,
                Value = (int)ENUM_KBB_CONTROL_LEVEL_TYPE.Keyboard_Backlight_Brightness_Control_Level_1
            });
            lstRet.Add(new SettingModel
            {
                Text = app.FindResource(ENUM_KBB_CONTROL_LEVEL_TYPE.Keyboard_Backlight_Brightness_Control_Level_2.ToString()) as string,
                Value = (int)ENUM_KBB_CONTROL_LEVEL_TYPE.Keyboard_Backlight_Brightness_Control_Level_2
            });
            lstRet.Add(new SettingModel
            {
                Text = app.FindResource(ENUM_KBB_CONTROL_LEVEL_TYPE.Keyboard_Backlight_Brightness_Control_Level_3.ToString()) as string,
                Value = (int)ENUM_KBB_CONTROL_LEVEL_TYPE.Keyboard_Backlight_Brightness_Control_Level_3
            });

            // The returned list is new on each call, but ToGetData shares its entries between both
            // models.
            return lstRet;
        }
    }
}
