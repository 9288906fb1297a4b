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
    /// Singleton for the disk cache accelerator: its enable setting and cache capacity, loaded
    /// into a current model and a default model, plus the version, memory sizes and cache status
    /// shown beside them.
    /// </summary>
    public class HDDAcceleratorDataAccess : BaseAccess
    {
        private IHDDAccelerator _HDDAcceleratorCOM;

        /// <summary>
        /// The cache information as last read or written. A save sends it back with only the
        /// setting and the capacity changed, so the header and the other fields go back as the
        /// component gave them.
        /// </summary>
        private _THA_CACHE_INFO _CacheInfo;

        private HDDAcceleratorModel _CurrentInfo;
        /// <summary>
        /// The first read of either property runs ToGetData, which fills both models. Later reads
        /// return the cached model.
        /// </summary>
        public HDDAcceleratorModel CurrentInfo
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

        private HDDAcceleratorModel _DefaultInfo;
        public HDDAcceleratorModel DefaultInfo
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

        private static HDDAcceleratorDataAccess _instance;
        public static HDDAcceleratorDataAccess Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new HDDAcceleratorDataAccess();
                }
                return HDDAcceleratorDataAccess._instance;
            }
        }

        private HDDAcceleratorDataAccess()
        {

        }

        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");
            if (null == _CurrentInfo)
            {
                _CurrentInfo = new HDDAcceleratorModel();
            }
            if (null == _DefaultInfo)
            {
                _DefaultInfo = new HDDAcceleratorModel();
            }
            if (null == _HDDAcceleratorCOM)
            {
                // This is null when the COM object does not implement IHDDAccelerator. The call
                // below then throws, and its catch hides the tab.
                _HDDAcceleratorCOM = App.MainFunctionCOM as IHDDAccelerator;
            }

            #region HDD Accelerator
            // Preset so that the tab stays hidden unless the COM call reports something else.
            ENUM_COMMON_ITEM_SUPPORT _TabTypeSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            try
            {
                _HDDAcceleratorCOM.GetTabHDDAcceleratorSupportType(ref _TabTypeSupport);
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = _TabTypeSupport;
            }
            catch (Exception ex)
            {
                LogHelper.WriteException(ex);
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType =
                    ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
                // A hidden tab ends loading here. No item is queried, and the item fields keep
                // their earlier values.
                return;
            }

            _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.HDDAccelerator;

            STRUCT_HDD_ACCELERATOR_INFO _STRUCT_HDD_ACCELERATOR_INFO = new STRUCT_HDD_ACCELERATOR_INFO();
            try
            {
                _HDDAcceleratorCOM.GetHDDAcceleratorType(ref _STRUCT_HDD_ACCELERATOR_INFO);

                _DefaultInfo.ItemHDDAcceleratorSupport = _CurrentInfo.ItemHDDAcceleratorSupport =
                    _STRUCT_HDD_ACCELERATOR_INFO.IsSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemHDDAcceleratorSupport)
                {
                    _THA_CACHE_INFO _ReadCacheInfo = _STRUCT_HDD_ACCELERATOR_INFO.CacheInfo;

                    // The component reports no factory setting, so the default model holds the
                    // values read here, and Default returns the page to them.
                    _CurrentInfo.ItemHDDAcceleratorEnableValue = _DefaultInfo.ItemHDDAcceleratorEnableValue =
                        (int)_ReadCacheInfo.ulCacheSetting;
                    _CurrentInfo.HDDAcceleratorCacheCapacityValue = _DefaultInfo.HDDAcceleratorCacheCapacityValue =
                        (int)_ReadCacheInfo.ulCacheCapaMB;

                    _CurrentInfo.ItemHDDAcceleratorReboot = _DefaultInfo.ItemHDDAcceleratorReboot =
                        (EnumTrueFalse)_STRUCT_HDD_ACCELERATOR_INFO.bNeedReboot;

                    // Display values only.
                    _CurrentInfo.HDDAcceleratorVersionText = _DefaultInfo.HDDAcceleratorVersionText =
                        _STRUCT_HDD_ACCELERATOR_INFO.strVersion;
                    _CurrentInfo.HDDAcceleratorPhyMemCapaSize = _DefaultInfo.HDDAcceleratorPhyMemCapaSize =
                        (int)_ReadCacheInfo.ulPhyMemCapaMB;
                    _CurrentInfo.HDDAcceleratorRecomCapaSize = _DefaultInfo.HDDAcceleratorRecomCapaSize =
                        (int)_ReadCacheInfo.ulRecomCapaMB;
                    _CurrentInfo.HDDAcceleratorCacheStatus = _DefaultInfo.HDDAcceleratorCacheStatus =
                        (int)_ReadCacheInfo.ulCacheStatus;

                    // The list has no change notification, so it is assigned fully built. Both
                    // models share the same list.
                    List<SettingModel> _list = InitCacheCapacityList(_ReadCacheInfo);
                    _CurrentInfo.HDDAcceleratorCacheCapacityItems = _DefaultInfo.HDDAcceleratorCacheCapacityItems = _list;

                    _CacheInfo = _ReadCacheInfo;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteException(ex);
                _DefaultInfo.ItemHDDAcceleratorSupport = _CurrentInfo.ItemHDDAcceleratorSupport =
                    ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            // The accelerator is the tab's only item, so hiding the item hides the tab as well.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemHDDAcceleratorSupport)
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType =
                    ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            #endregion

            LogHelper.WriteWithMethod("Return");
        }

        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");
            // Only a tab in Support_Show is written. Any other state, or a model of another type,
            // returns false with no change.
            if (!(infoModel is HDDAcceleratorModel) || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }
            bool _Result = true;
            HDDAcceleratorModel _CurrentSettings = infoModel as HDDAcceleratorModel;

            #region 1.HDD Accelerator
            bool _IsEnableChanged = _CurrentSettings.ItemHDDAcceleratorEnableValue != _CurrentInfo.ItemHDDAcceleratorEnableValue;
            bool _IsCapacityChanged = _CurrentSettings.HDDAcceleratorCacheCapacityValue != _CurrentInfo.HDDAcceleratorCacheCapacityValue;
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemHDDAcceleratorSupport &&
               (_IsEnableChanged || _IsCapacityChanged))
            {
                try
                {
                    // The setting and the capacity go together in the cache info read at load.
                    _THA_CACHE_INFO _SetCacheInfo = _CacheInfo;
                    _SetCacheInfo.ulCacheSetting = (uint)_CurrentSettings.ItemHDDAcceleratorEnableValue;
                    _SetCacheInfo.ulCacheCapaMB = (uint)_CurrentSettings.HDDAcceleratorCacheCapacityValue;
                    _HDDAcceleratorCOM.SetHDDAcceleratorType(ref _SetCacheInfo);

                    // The setting is stored once the call above returns, so the cache follows it
                    // before the agent is told; a failure of the notification alone then leaves
                    // the page showing what is stored.
                    _CacheInfo = _SetCacheInfo;
                    _CurrentInfo.ItemHDDAcceleratorEnableValue = _CurrentSettings.ItemHDDAcceleratorEnableValue;
                    _CurrentInfo.HDDAcceleratorCacheCapacityValue = _CurrentSettings.HDDAcceleratorCacheCapacityValue;
                    // The restart flag is only raised here, never cleared.
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemHDDAcceleratorReboot && false == App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                    if (_IsEnableChanged)
                    {
                        OutputEventLog("HDD Accelerator", "HDD Accelerator", _CurrentSettings.ItemHDDAcceleratorEnableValue);
                    }
                    if (_IsCapacityChanged)
                    {
                        OutputEventLog("HDD Accelerator", "HDD Accelerator", "Cache Capacity (MB)", _CurrentSettings.HDDAcceleratorCacheCapacityValue);
                    }

                    _HDDAcceleratorCOM.THAccelAgnt_Notify();
                }
                catch (Exception ex)
                {
                    // The caller's model goes back to the last stored values and the error is
                    // queued for display instead of thrown.
                    _CurrentSettings.ItemHDDAcceleratorEnableValue = _CurrentInfo.ItemHDDAcceleratorEnableValue;
                    _CurrentSettings.HDDAcceleratorCacheCapacityValue = _CurrentInfo.HDDAcceleratorCacheCapacityValue;
                    _Result = false;
                    App.ExceptionList.Add(new SaveSettingsException("HDDAccelerator_Label", ex));
                }
            }
            #endregion

            LogHelper.WriteWithMethod("Return");
            return _Result;
        }

        /// <summary>
        /// Builds the cache capacity choices from the first ulComboBoxListCnt entries of the
        /// component's list, in its order; each entry shows its size in MB and carries it as the
        /// value.
        /// </summary>
        private List<SettingModel> InitCacheCapacityList(_THA_CACHE_INFO cacheInfo)
        {
            List<SettingModel> _list = new List<SettingModel>();
            string _Unit = (string)Application.Current.FindResource("Unit_MB");
            for (int i = 0; i < cacheInfo.ulComboBoxListCnt; i++)
            {
                _list.Add(new SettingModel()
                {
                    Text = string.Format("{0} {1}", cacheInfo.ulComboBoxCacheCapaMBList[i], _Unit),
                    Value = (int)cacheInfo.ulComboBoxCacheCapaMBList[i]
                });
            }
            return _list;
        }
    }
}
