/*
 * Loads tray lock settings from a component into two cached models, one for current values and one
 * for defaults, and writes edited values back. The single instance's CurrentInfo and DefaultInfo
 * getters fill both models on first read by calling ToGetData. ToGetData first asks whether the
 * tab is shown, then reads the lock item and builds its lock time choices; if either step fails or
 * reports hidden, the tab is hidden. ToSaveData compares an edited model with the cached current
 * values, sends only changes, and flags a restart when the component said one is needed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using LanvoLor.Base;
using LanvoLor.Model;

using EltaLin;
using ZenveLia;

namespace LanvoLor.DataAccess
{
    public class ODDTrayLockDataAccess : BaseAccess
    {
        /// <summary>
        /// Set from App.MainFunctionCOM only inside ToGetData; ToSaveData uses it and reads
        /// _CurrentInfo directly, so ToGetData must have run before any save.
        /// </summary>
        private IODDTrayLock _ODDTrayLockCOM;
        private ODDTrayLockModel _CurrentInfo;
        private ODDTrayLockModel _DefaultInfo;
        private static ODDTrayLockDataAccess _Instance;

        public ODDTrayLockModel CurrentInfo
        {
            get
            {
                // Reading either getter runs the full load, which fills both models at once.
                if (_CurrentInfo == null)
                {
                    ToGetData();
                }
                return _CurrentInfo;
            }
        }

        public ODDTrayLockModel DefaultInfo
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

        /// <summary>
        /// Created on first access; the private constructor makes this the only way to get an
        /// instance.
        /// </summary>
        public static ODDTrayLockDataAccess Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new ODDTrayLockDataAccess();
                }
                return _Instance;
            }
        }

        private ODDTrayLockDataAccess()
        {
        }

        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");
            // Models are kept and refilled on later calls, so references handed out earlier keep
            // seeing fresh values.
            if (null == _CurrentInfo)
            {
                _CurrentInfo = new ODDTrayLockModel();
            }
            if (null == _DefaultInfo)
            {
                _DefaultInfo = new ODDTrayLockModel();
            }
            if (null == _ODDTrayLockCOM)
            {
                _ODDTrayLockCOM = App.MainFunctionCOM as IODDTrayLock;
            }

            // Starts as Support_Hide, so the tab stays hidden if the call throws or leaves the
            // value unchanged.
            ENUM_COMMON_ITEM_SUPPORT tabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            try
            {
                _ODDTrayLockCOM.GetTabODDTrayLockSupportType(ref tabSupportType);
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = tabSupportType;
            }
            catch
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            // With the tab hidden, no item data is read: TabName and the lists keep their previous
            // contents, which are empty on the first load.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
                return;
            }

            _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.ODDTrayLock;
            try
            {
                STRUCT_ODD_TRAY_LOCK_ITEM_INFO lockInfo = default(STRUCT_ODD_TRAY_LOCK_ITEM_INFO);
                _ODDTrayLockCOM.GetODDTrayLockType(ref lockInfo);
                _CurrentInfo.ItemODDTrayLockSupport = _DefaultInfo.ItemODDTrayLockSupport = lockInfo.IsSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemODDTrayLockSupport)
                {
                    // Clearing first stops a repeat load from adding the three choices again; both
                    // models then hold the same SettingModel instances.
                    _CurrentInfo.ItemODDTrayLockList.Clear();
                    _DefaultInfo.ItemODDTrayLockList.Clear();
                    List<SettingModel> lockTimeList = InitLockTimeList();
                    lockTimeList.ForEach(p =>
                    {
                        _CurrentInfo.ItemODDTrayLockList.Add(p);
                        _DefaultInfo.ItemODDTrayLockList.Add(p);
                    });
                    _CurrentInfo.ItemODDTrayLockEnableValue = lockInfo.CurrentSetting.bIsEnable;
                    // The lock time enum is cast to int so it matches SettingModel.Value in the
                    // list, e.g. ODD_Tray_Lock_Time_3 selects the second entry.
                    _CurrentInfo.ItemODDTrayLockListValue = (int)lockInfo.CurrentSetting.iLockTime;
                    _DefaultInfo.ItemODDTrayLockEnableValue = lockInfo.DefaultSetting.bIsEnable;
                    _DefaultInfo.ItemODDTrayLockListValue = (int)lockInfo.DefaultSetting.iLockTime;
                    _CurrentInfo.ItemODDTrayLockReboot = _DefaultInfo.ItemODDTrayLockReboot = (EnumTrueFalse)lockInfo.bNeedReboot;
                }
            }
            catch
            {
                _CurrentInfo.ItemODDTrayLockSupport = _DefaultInfo.ItemODDTrayLockSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            // A hidden item also hides the tab, so the tab shows only when the item does.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemODDTrayLockSupport)
            {
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            LogHelper.WriteWithMethod("Return");
        }

        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");
            // Saves only when the tab is exactly Support_Show; a wrong model type or any other
            // support value returns false without calling the component.
            if (!(infoModel is ODDTrayLockModel) || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }

            bool result = true;
            ODDTrayLockModel model = infoModel as ODDTrayLockModel;
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemODDTrayLockSupport)
            {
                // When neither value differs from the cache nothing is sent and the method returns
                // true.
                if (model.ItemODDTrayLockEnableValue != _CurrentInfo.ItemODDTrayLockEnableValue
                    || model.ItemODDTrayLockListValue != _CurrentInfo.ItemODDTrayLockListValue)
                {
                    STRUCT_ODD_TRAY_LOCK_MODE lockMode = default(STRUCT_ODD_TRAY_LOCK_MODE);
                    lockMode.bSetDefault = 0;
                    lockMode.bIsEnable = model.ItemODDTrayLockEnableValue;
                    lockMode.iLockTime = (ENUM_ODD_TRAY_LOCK_TYPE)model.ItemODDTrayLockListValue;
                    try
                    {
                        _ODDTrayLockCOM.SetODDTrayLockType(lockMode);
                        // The cache is updated only after the set call returns, so the next
                        // comparison is against what the component accepted.
                        _CurrentInfo.ItemODDTrayLockEnableValue = model.ItemODDTrayLockEnableValue;
                        _CurrentInfo.ItemODDTrayLockListValue = model.ItemODDTrayLockListValue;
                        // The restart flag is only ever raised here, never cleared.
                        if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemODDTrayLockReboot && !App.IsNeedRestart)
                        {
                            App.IsNeedRestart = true;
                        }
                        OutputEventLog("ODD Tray Lock", "ODD Tray Lock", model.ItemODDTrayLockEnableValue);
                        OutputEventLog("ODD Tray Lock", "ODD Tray Lock", "Lock Time", model.ItemODDTrayLockListValue);
                    }
                    catch (Exception ex)
                    {
                        // On failure the edited model is rolled back to the cached values and the
                        // error is queued in App.ExceptionList instead of thrown, so the method
                        // returns false.
                        model.ItemODDTrayLockEnableValue = _CurrentInfo.ItemODDTrayLockEnableValue;
                        model.ItemODDTrayLockListValue = _CurrentInfo.ItemODDTrayLockListValue;
                        result = false;
                        App.ExceptionList.Add(new SaveSettingsException("ODD_Tray_Lock_Label", ex));
                    }
                }
            }
            LogHelper.WriteWithMethod("Return");
            return result;
        }

        /// <summary>
        /// Builds three choices whose text is the application resource keyed by the enum member
        /// name and whose value is the enum as int; FindResource throws on a missing key, which in
        /// ToGetData hides the item.
        /// </summary>
        private List<SettingModel> InitLockTimeList()
        {
            List<SettingModel> list = new List<SettingModel>();
            Application app = Application.Current;
            list.Add(new SettingModel() { Text = (string)app.FindResource(ENUM_ODD_TRAY_LOCK_TYPE.ODD_Tray_Lock_Time_1.ToString()), Value = (int)ENUM_ODD_TRAY_LOCK_TYPE.ODD_Tray_Lock_Time_1 });
            list.Add(new SettingModel() { Text = (string)app.FindResource(ENUM_ODD_TRAY_LOCK_TYPE.ODD_Tray_Lock_Time_3.ToString()), Value = (int)ENUM_ODD_TRAY_LOCK_TYPE.ODD_Tray_Lock_Time_3 });
            list.Add(new SettingModel() { Text = (string)app.FindResource(ENUM_ODD_TRAY_LOCK_TYPE.ODD_Tray_Lock_Time_5.ToString()), Value = (int)ENUM_ODD_TRAY_LOCK_TYPE.ODD_Tray_Lock_Time_5 });
            return list;
        }
    }
}
