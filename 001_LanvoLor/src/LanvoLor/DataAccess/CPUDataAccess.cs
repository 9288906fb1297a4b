/*
 * Loads the CPU frequency mode through the ICPUMode interface taken from App.MainFunctionCOM into
 * two CPUModel instances, one for the current setting and one for the default. It also writes a
 * changed mode back. A single lazily created instance serves all callers. Reading CurrentInfo or
 * DefaultInfo runs ToGetData the first time, and ToSaveData compares the caller's model with the
 * cached current one, so a load must come before a save. Tab and item visibility fall back to
 * hidden whenever user mode is on or an interface call throws.
 */
using System;
using System.Collections.Generic;
using LanvoLor.Base;
using EltaLin;
using LanvoLor.Model;
using System.Windows;
using ZenveLia;

namespace LanvoLor.DataAccess
{
    public class CPUDataAccess : BaseAccess
    {
        /// <summary>
        /// Set by casting App.MainFunctionCOM on the first ToGetData. If the cast fails the field
        /// stays null, and the next call on it throws inside a try, which hides the tab.
        /// </summary>
        private ICPUMode _CPUModeCOM;

        private CPUModel _CurrentInfo;
        /// <summary>
        /// Loads on demand. ToGetData creates both models before it can return early, so this
        /// property is non-null after the call even when the tab ends up hidden.
        /// </summary>
        public CPUModel CurrentInfo
        {
            get
            {
                if (_CurrentInfo == null)
                {
                    this.ToGetData();
                }
                return _CurrentInfo;
            }
        } 

        private CPUModel _DefaultInfo;
        public CPUModel DefaultInfo
        {
            get
            {
                if (_DefaultInfo == null)
                {
                    this.ToGetData();
                }
                return _DefaultInfo;
            }
        } 

        private static CPUDataAccess _instance;
        /// <summary>
        /// Created on first access. The private constructor leaves this as the only way to get an
        /// instance.
        /// </summary>
        public static CPUDataAccess Instance
        {
            get 
            {
                if (_instance == null)
                {
                    _instance = new CPUDataAccess();
                }
                return CPUDataAccess._instance;
            }
        }

        private CPUDataAccess() 
        { 

        }

        /// <summary>
        /// Can be called again to refresh, because the existing models and interface are reused.
        /// When the tab resolves to hidden, the method returns before TabName and the item fields
        /// are set, so those keep their earlier values.
        /// </summary>
        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");
            if (null == _CurrentInfo)
            {
                _CurrentInfo = new CPUModel();
            }
            if (null == _DefaultInfo)
            {
                _DefaultInfo = new CPUModel();
            }
            if (null == _CPUModeCOM)
            {
                _CPUModeCOM = App.MainFunctionCOM as ICPUMode;
            }

            #region CPU Frequency Setting
            ENUM_COMMON_ITEM_SUPPORT _TabTypeSupport;

            // In user mode the interface is not queried at all.
            if (App.IsUserMode)
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType =
                    ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            else
            {
                // A ref argument must be assigned first. Starting from hidden means a call that
                // leaves the value unchanged keeps the tab hidden.
                _TabTypeSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

                try
                {
                    _CPUModeCOM.GetTabCPUModeSupportType(ref _TabTypeSupport);
                    _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = _TabTypeSupport;
                }
                catch
                {
                    _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType =
                       ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
                {
                    return;
                }

                _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.CPU;

                STRUCT_COMMON_ITEM_INFOR _STRUCT_TYPE_INFOR_CPUModeType = new STRUCT_COMMON_ITEM_INFOR();
                try
                {
                    // One struct feeds both models: CurrentSetting goes to _CurrentInfo and
                    // DefaultSetting goes to _DefaultInfo. Support, the reboot flag and the option
                    // list are shared. Any exception, including a missing resource key in
                    // InitCPUFrenquencyList, hides the item.
                    _CPUModeCOM.GetCPUModeType(ref _STRUCT_TYPE_INFOR_CPUModeType);

                    _DefaultInfo.ItemCPUFrenquencyModeSupport = _CurrentInfo.ItemCPUFrenquencyModeSupport =
                        _STRUCT_TYPE_INFOR_CPUModeType.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemCPUFrenquencyModeSupport)
                    {
                        _CurrentInfo.ItemCPUFrenquencyModeValue = (int)(_STRUCT_TYPE_INFOR_CPUModeType.CurrentSetting.CPUModeType);

                        _DefaultInfo.ItemCPUFrenquencyModeValue = (int)(_STRUCT_TYPE_INFOR_CPUModeType.DefaultSetting.CPUModeType);

                        _CurrentInfo.ItemCPUFrenquencyModeReboot = _DefaultInfo.ItemCPUFrenquencyModeReboot = (EnumTrueFalse)_STRUCT_TYPE_INFOR_CPUModeType.bNeedReboot;

                        // Cleared first so a repeated load does not duplicate options. Both lists
                        // then hold the same SettingModel objects.
                        _CurrentInfo.ItemCPUFrenquencyModeList.Clear();
                        _DefaultInfo.ItemCPUFrenquencyModeList.Clear();
                        List<SettingModel> _list = InitCPUFrenquencyList(_STRUCT_TYPE_INFOR_CPUModeType.iSupportTypes);
                        _list.ForEach(p => { _CurrentInfo.ItemCPUFrenquencyModeList.Add(p); _DefaultInfo.ItemCPUFrenquencyModeList.Add(p); });
                    }
                }
                catch
                {
                    _DefaultInfo.ItemCPUFrenquencyModeSupport = _CurrentInfo.ItemCPUFrenquencyModeSupport =
                        ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                // This is the tab's only item, so hiding the item hides the tab.
                if (_CurrentInfo.ItemCPUFrenquencyModeSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType =
                        ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                LogHelper.WriteWithMethod("Return");
            }
            #endregion
        }

        /// <summary>
        /// Returns false without writing when the model is not a CPUModel or the cached tab support
        /// is anything but Support_Show. It reads _CurrentInfo directly, so ToGetData must have
        /// run. Only a mode that differs from the cache is sent, and the cache is updated after
        /// success, so saving the same model twice writes once.
        /// </summary>
        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");
            if (!(infoModel is CPUModel) || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }
            bool _Result = true;
            CPUModel _CurrentSettings = infoModel as CPUModel;

            #region 10.CPU Frequency
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemCPUFrenquencyModeSupport && _CurrentSettings.ItemCPUFrenquencyModeValue != _CurrentInfo.ItemCPUFrenquencyModeValue)
            {
                try
                {
                    _CPUModeCOM.SetCPUModeType((ENUM_CPUMODE_TYPE)
                    _CurrentSettings.ItemCPUFrenquencyModeValue);
                    _CurrentInfo.ItemCPUFrenquencyModeValue = _CurrentSettings.ItemCPUFrenquencyModeValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemCPUFrenquencyModeReboot && false == App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }

                    // Dynamic switch logs as Dynamically Switchable and Always_High as High
                    // Priority. Any other value logs as Low Priority.
                    string _Value = (int)ENUM_CPUMODE_TYPE.CPUMode_Dynamic_switch == _CurrentSettings.ItemCPUFrenquencyModeValue ? "Dynamically Switchable" : (int)ENUM_CPUMODE_TYPE.CPUMode_Always_High == _CurrentSettings.ItemCPUFrenquencyModeValue ? "High Priority" : "Low Priority";

                    OutputEventLog("CPU", "Dynamic CPU Frequency Mode", _Value, _CurrentSettings.ItemCPUFrenquencyModeValue);
                }
                catch (Exception ex)
                {
                    // The caller's model is reset to the last applied value and the result becomes
                    // false. The error is queued in App.ExceptionList instead of being rethrown.
                    _CurrentSettings.ItemCPUFrenquencyModeValue = _CurrentInfo.ItemCPUFrenquencyModeValue;
                    if (_Result)
                    {
                        _Result = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("CPU_Frequency_Mode_Label", ex));
                }
            }
            #endregion

            LogHelper.WriteWithMethod("Return");
            return _Result;
        }

        /// <summary>
        /// Each enum value is tested as a bit of iSupportTypes and added in the order High, Low,
        /// Dynamic. Text comes from application resources keyed by the member name. A mask with
        /// none of these bits gives an empty list.
        /// </summary>
        private List<SettingModel> InitCPUFrenquencyList(int iSupportTypes)
        {
            List<SettingModel> _list = new List<SettingModel>();
            Application _CurrentApp = Application.Current;
            if (0 != ((int)ENUM_CPUMODE_TYPE.CPUMode_Always_High & iSupportTypes))
            {
                _list.Add(new SettingModel()
                {
                    Text = (string)_CurrentApp.FindResource(ENUM_CPUMODE_TYPE.CPUMode_Always_High.ToString()),
                    Value = (int)ENUM_CPUMODE_TYPE.CPUMode_Always_High
                });
            }
            if (0 != ((int)ENUM_CPUMODE_TYPE.CPUMode_Always_Low & iSupportTypes))
            {
                _list.Add(new SettingModel()
                {
                    Text = (string)_CurrentApp.FindResource(ENUM_CPUMODE_TYPE.CPUMode_Always_Low.ToString()),
                    Value = (int)ENUM_CPUMODE_TYPE.CPUMode_Always_Low
                });
            }
            if (0 != ((int)ENUM_CPUMODE_TYPE.CPUMode_Dynamic_switch & iSupportTypes))
            {
                _list.Add(new SettingModel()
                {
                    Text = (string)_CurrentApp.FindResource(ENUM_CPUMODE_TYPE.CPUMode_Dynamic_switch.ToString()),
                    Value = (int)ENUM_CPUMODE_TYPE.CPUMode_Dynamic_switch
                });
            }
            return _list;
        }
    }
}
