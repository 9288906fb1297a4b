/*
 * Reads and writes a fixed set of advanced firmware options through a component object taken from
 * App.MainFunctionCOM. It keeps two AdvancedModel snapshots: the live current values and the
 * defaults. ToGetData fills both in one pass, and the CurrentInfo and DefaultInfo getters call it
 * lazily on first access. ToSaveData writes back only the options whose value changed, updates the
 * current snapshot, raises App.IsNeedRestart when an option asks for a reboot, and records each
 * failed write in App.ExceptionList instead of stopping. The state lives in one shared instance
 * reached through Instance, so every caller sees the same cached snapshots.
 */
using System;
using System.Windows;
using ZenveLia;
using EltaLin;
using LanvoLor.Model;
using LanvoLor.Base;

namespace LanvoLor.DataAccess
{
    /// <summary>
    /// Singleton data access for the Advanced page, built on the BaseAccess load/save contract of
    /// ToGetData and ToSaveData.
    /// </summary>
    public class AdvancedDataAccess : BaseAccess
    {
        #region Fields

        /// <summary>
        /// Interface to the option component, resolved on the first ToGetData call and reused by
        /// ToSaveData for every item except the power button lamp.
        /// </summary>
        private IAdvanced _AdvancedCOM;

        /// <summary>
        /// Snapshot of the values now in effect; ToSaveData compares incoming values against it and
        /// updates it after each successful write.
        /// </summary>
        private AdvancedModel _CurrentInfo;
        /// <summary>
        /// Snapshot of the default values; after the first load it is only written by ToGetData.
        /// </summary>
        private AdvancedModel _DefaultInfo;

        /// <summary>
        /// Created on the first read of Instance and kept for the life of the process.
        /// </summary>
        private static AdvancedDataAccess _Instance;

        #endregion

        #region Properties

        /// <summary>
        /// Getting this property can trigger the full query of every option, because a null
        /// snapshot forces ToGetData.
        /// </summary>
        public AdvancedModel CurrentInfo
        {
            get
            {
                // ToGetData creates both snapshots together, so after this call _CurrentInfo is
                // non-null even if every query failed.
                if (_CurrentInfo == null)
                {
                    ToGetData();
                }

                return _CurrentInfo;
            }
        }

        /// <summary>
        /// Shares the same lazy load as CurrentInfo, so reading either property first fills both
        /// snapshots.
        /// </summary>
        public AdvancedModel DefaultInfo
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
        /// Get the singleton instance of the data access
        /// </summary>
        public static AdvancedDataAccess Instance
        {
            // There is no locking, so two threads reaching the null check together could each
            // build an instance.
            get
            {
                if (_Instance == null)
                {
                    _Instance = new AdvancedDataAccess();
                }
                return _Instance;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Private constructor
        /// </summary>
        private AdvancedDataAccess()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Queries the tab state and then each of the eight options in a fixed order, writing the
        /// same support value into both snapshots. The current value comes from CurrentSetting and
        /// the default value from DefaultSetting. Every query has its own try/catch, so one failing
        /// option is hidden and the rest still load. Calling it again refreshes the existing
        /// snapshot objects in place rather than replacing them.
        /// </summary>
        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");

            // The snapshots are reused across calls so views bound to them keep their references;
            // only missing ones are created.
            if (null == _CurrentInfo)
            {
                _CurrentInfo = new AdvancedModel();
            }
            if (null == _DefaultInfo)
            {
                _DefaultInfo = new AdvancedModel();
            }

            if (null == _AdvancedCOM)
            {
                // The as cast yields null if the object does not implement IAdvanced; each later
                // call then throws NullReferenceException inside its try, which lands in the catch
                // and hides that item or the tab.
                _AdvancedCOM = App.MainFunctionCOM as IAdvanced;
            }

            ENUM_COMMON_ITEM_SUPPORT outputVal;
            STRUCT_COMMON_ITEM_INFOR itemInfor;
            Application mainApp;

            // In user mode the component is never queried, so only the tab type is set and every
            // item keeps whatever the snapshots already held.
            if (App.IsUserMode)
            {
                _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            else
            {
                #region Init Tab Type

                // Preset to Support_Hide so the tab stays hidden if the ref call leaves the value
                // untouched.
                outputVal = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                try
                {
                    _AdvancedCOM.GetTabAdvancedSupportType(ref outputVal);
                    _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = outputVal;
                }
                catch
                {
                    _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                // Any tab state other than Support_Show ends loading here, so the items are not
                // queried and the closing "Return" log line is not written.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
                {
                    return;
                }

                _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.Advanced;

                #endregion

                #region Init All Advanced Support

                // Set unconditionally once the tab is shown; whether the tab survives is decided
                // by the all-hidden check at the end.
                _CurrentInfo.ItemAllAdvancedSupport = _DefaultInfo.ItemAllAdvancedSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;

                #endregion

                #region Init Core Multi Processing

                // One struct is created here and passed by ref to every later Get call; it is not
                // reset between the eight queries.
                itemInfor = new STRUCT_COMMON_ITEM_INFOR();
                try
                {
                    // Each option block follows this shape: the IsSupport result goes into both
                    // snapshots, and only a non-hidden item reads its values and reboot flag. A
                    // hidden item keeps its earlier values.
                    _AdvancedCOM.GetCoreMultiProcessingType(ref itemInfor);
                    _CurrentInfo.ItemCoreMultiProcessignSupport = _DefaultInfo.ItemCoreMultiProcessignSupport = itemInfor.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemCoreMultiProcessignSupport)
                    {
                        // Values are stored as plain ints; ToSaveData casts them back to the enum
                        // type the setter expects.
                        _CurrentInfo.ItemCoreMultiProcessignValue = (int)itemInfor.CurrentSetting.CoreMultiProcessingType;
                        _DefaultInfo.ItemCoreMultiProcessignValue = (int)itemInfor.DefaultSetting.CoreMultiProcessingType;
                        // The reboot flag is a single value from the query, copied into both
                        // snapshots; ToSaveData reads it from the current one.
                        _CurrentInfo.ItemCoreMultiProcessignReboot = _DefaultInfo.ItemCoreMultiProcessignReboot = (EnumTrueFalse)itemInfor.bNeedReboot;
                    }
                }
                catch
                {
                    _CurrentInfo.ItemCoreMultiProcessignSupport = _DefaultInfo.ItemCoreMultiProcessignSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                #endregion

                #region Init Web Camera

                try
                {
                    // Reuses itemInfor from the previous query, so only the fields this call fills
                    // are meaningful for the web camera.
                    _AdvancedCOM.GetWebCameraType(ref itemInfor);
                    _CurrentInfo.ItemWebCameraSupport = _DefaultInfo.ItemWebCameraSupport = itemInfor.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemWebCameraSupport)
                    {
                        _CurrentInfo.ItemWebCameraValue = (int)itemInfor.CurrentSetting.WebCameraType;
                        _DefaultInfo.ItemWebCameraValue = (int)itemInfor.DefaultSetting.WebCameraType;
                        _CurrentInfo.ItemWebCameraReboot = _DefaultInfo.ItemWebCameraReboot = (EnumTrueFalse)itemInfor.bNeedReboot;
                    }
                }
                catch
                {
                    _CurrentInfo.ItemWebCameraSupport = _DefaultInfo.ItemWebCameraSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                #endregion

                #region Init Power Lamp Button

                try
                {
                    // The lamp state is read through IAdvanced here, while ToSaveData writes it
                    // through IButtonSetting.
                    _AdvancedCOM.GetAdvancedPowerButtonLampModeType(ref itemInfor);
                    _CurrentInfo.ItemPowerButtonLampSupport = _DefaultInfo.ItemPowerButtonLampSupport = itemInfor.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemPowerButtonLampSupport)
                    {
                        _CurrentInfo.ItemPowerButtonLampValue = (int)itemInfor.CurrentSetting.PowerButtonLampModeType;
                        _DefaultInfo.ItemPowerButtonLampValue = (int)itemInfor.DefaultSetting.PowerButtonLampModeType;
                        _CurrentInfo.ItemPowerButtonLampReboot = _DefaultInfo.ItemPowerButtonLampReboot = (EnumTrueFalse)itemInfor.bNeedReboot;
                    }
                }
                catch
                {
                    _CurrentInfo.ItemPowerButtonLampSupport = _DefaultInfo.ItemPowerButtonLampSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                #endregion

                #region Init SD Host Controller

                try
                {
                    // The same shape as the other blocks: support first, then current, default and
                    // reboot only when the item is not hidden.
                    _AdvancedCOM.GetSDHostControllerType(ref itemInfor);
                    _CurrentInfo.ItemSDHostControllerSupport = _DefaultInfo.ItemSDHostControllerSupport = itemInfor.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemSDHostControllerSupport)
                    {
                        _CurrentInfo.ItemSDHostControllerValue = (int)itemInfor.CurrentSetting.SDHostControllerType;
                        _DefaultInfo.ItemSDHostControllerValue = (int)itemInfor.DefaultSetting.SDHostControllerType;
                        _CurrentInfo.ItemSDHostControllerReboot = _DefaultInfo.ItemSDHostControllerReboot = (EnumTrueFalse)itemInfor.bNeedReboot;
                    }
                }
                catch
                {
                    _CurrentInfo.ItemSDHostControllerSupport = _DefaultInfo.ItemSDHostControllerSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                #endregion

                #region Init Wireless WAN

                try
                {
                    // An exception from this call or any assignment in the block hides Wireless
                    // WAN in both snapshots.
                    _AdvancedCOM.GetWirelessWANType(ref itemInfor);
                    _CurrentInfo.ItemWirelessWANSupport = _DefaultInfo.ItemWirelessWANSupport = itemInfor.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemWirelessWANSupport)
                    {
                        _CurrentInfo.ItemWirelessWANValue = (int)itemInfor.CurrentSetting.WirelessWANType;
                        _DefaultInfo.ItemWirelessWANValue = (int)itemInfor.DefaultSetting.WirelessWANType;
                        _CurrentInfo.ItemWirelessWANReboot = _DefaultInfo.ItemWirelessWANReboot = (EnumTrueFalse)itemInfor.bNeedReboot;
                    }
                }
                catch
                {
                    _CurrentInfo.ItemWirelessWANSupport = _DefaultInfo.ItemWirelessWANSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                #endregion

                #region Init Intel Turbo Boost

                try
                {
                    // The value is read from the IntelTurboBoostsType field of each setting and
                    // stored as an int.
                    _AdvancedCOM.GetIntelTurboBoostType(ref itemInfor);
                    _CurrentInfo.ItemTurboBoostSupport = _DefaultInfo.ItemTurboBoostSupport = itemInfor.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemTurboBoostSupport)
                    {
                        _CurrentInfo.ItemTurboBoostValue = (int)itemInfor.CurrentSetting.IntelTurboBoostsType;
                        _DefaultInfo.ItemTurboBoostValue = (int)itemInfor.DefaultSetting.IntelTurboBoostsType;
                        _CurrentInfo.ItemTurboBoostReboot = _DefaultInfo.ItemTurboBoostReboot = (EnumTrueFalse)itemInfor.bNeedReboot;
                    }
                }
                catch
                {
                    _CurrentInfo.ItemTurboBoostSupport = _DefaultInfo.ItemTurboBoostSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                #endregion

                #region Init Memory Performance

                try
                {
                    // Memory performance is the one item that also builds a list of choices. The
                    // list is derived from the iSupportTypes bit mask rather than from a fixed
                    // set.
                    _AdvancedCOM.GetMemorySpeedType(ref itemInfor);
                    _CurrentInfo.ItemMemoryPerformanceSupport = _DefaultInfo.ItemMemoryPerformanceSupport = itemInfor.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemMemoryPerformanceSupport)
                    {
                        _CurrentInfo.ItemMemoryPerformanceValue = (int)itemInfor.CurrentSetting.MemorySpeedType;
                        _DefaultInfo.ItemMemoryPerformanceValue = (int)itemInfor.DefaultSetting.MemorySpeedType;
                        _CurrentInfo.ItemMemoryPerformanceReboot = _DefaultInfo.ItemMemoryPerformanceReboot = (EnumTrueFalse)itemInfor.bNeedReboot;

                        // Both lists are cleared first, so repeated calls to ToGetData do not
                        // append duplicate choices.
                        _CurrentInfo.ItemMemoryPerformanceList.Clear();
                        _DefaultInfo.ItemMemoryPerformanceList.Clear();

                        // Display text for each choice is looked up in the application resources,
                        // keyed by the enum member name.
                        mainApp = Application.Current;
                        // Bit 0x1 selects Battery life and bit 0x2 selects Performance. For
                        // example, iSupportTypes 3 adds both choices in that order, 2 adds only
                        // Performance, and 0 leaves the list empty while the item stays visible.
                        if (0 != (0x1 & itemInfor.iSupportTypes))
                        {
                            // Each snapshot gets its own SettingModel instances, so changing a
                            // choice in one list does not affect the other.
                            _CurrentInfo.ItemMemoryPerformanceList.Add(new SettingModel()
                            {
                                Text = (string)mainApp.FindResource(ENUM_MEMORY_SPEED_TYPE.Memory_Speed_BatteryLife.ToString()),
                                Value = (int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_BatteryLife
                            });
                            _DefaultInfo.ItemMemoryPerformanceList.Add(new SettingModel()
                            {
                                Text = (string)mainApp.FindResource(ENUM_MEMORY_SPEED_TYPE.Memory_Speed_BatteryLife.ToString()),
                                Value = (int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_BatteryLife
                            });
                        }
                        // FindResource throws when a key is missing, and the catch below would
                        // then hide the whole memory item, even if a choice was already added.
                        if (0 != (0x2 & itemInfor.iSupportTypes))
                        {
                            _CurrentInfo.ItemMemoryPerformanceList.Add(new SettingModel()
                            {
                                Text = (string)mainApp.FindResource(ENUM_MEMORY_SPEED_TYPE.Memory_Speed_Performance.ToString()),
                                Value = (int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_Performance
                            });
                            _DefaultInfo.ItemMemoryPerformanceList.Add(new SettingModel()
                            {
                                Text = (string)mainApp.FindResource(ENUM_MEMORY_SPEED_TYPE.Memory_Speed_Performance.ToString()),
                                Value = (int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_Performance
                            });
                        }
                    }
                }
                catch
                {
                    // A failure anywhere in the block, including a resource lookup, hides the item
                    // but leaves any choices already added in the lists.
                    _CurrentInfo.ItemMemoryPerformanceSupport = _DefaultInfo.ItemMemoryPerformanceSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                #endregion

                #region Init Critical Battery Wake-up

                try
                {
                    // This is the last of the eight option queries; its result also feeds the
                    // all-hidden check below.
                    _AdvancedCOM.GetCriticalBatteryWakeupType(ref itemInfor);
                    _CurrentInfo.ItemCriticalBatteryWakeupSupport = _DefaultInfo.ItemCriticalBatteryWakeupSupport = itemInfor.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemCriticalBatteryWakeupSupport)
                    {
                        _CurrentInfo.ItemCriticalBatteryWakeupValue = (int)itemInfor.CurrentSetting.CriticalBatteryWakeupType;
                        _DefaultInfo.ItemCriticalBatteryWakeupValue = (int)itemInfor.DefaultSetting.CriticalBatteryWakeupType;
                        _CurrentInfo.ItemCriticalBatteryWakeupReboot = _DefaultInfo.ItemCriticalBatteryWakeupReboot = (EnumTrueFalse)itemInfor.bNeedReboot;
                    }
                }
                catch
                {
                    _CurrentInfo.ItemCriticalBatteryWakeupSupport = _DefaultInfo.ItemCriticalBatteryWakeupSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                #endregion

                // If none of the eight options is visible, the tab is hidden even though the
                // component reported it as shown, so the page never appears empty. A single
                // visible option keeps the tab.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemCoreMultiProcessignSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemWebCameraSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemPowerButtonLampSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemSDHostControllerSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemWirelessWANSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemTurboBoostSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemMemoryPerformanceSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemCriticalBatteryWakeupSupport)
                {
                    _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                LogHelper.WriteWithMethod("Return");
            }
        }

        /// <summary>
        /// Returns false straight away when the argument is not an AdvancedModel or the cached tab
        /// is not shown; otherwise it returns true only if every attempted write succeeded. Each
        /// option is written only when the incoming model marks it Support_Show and its value
        /// differs from _CurrentInfo, so unchanged or hidden options cause no calls. A failed write
        /// does not stop the later options from being tried.
        /// </summary>
        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");

            // This reads _CurrentInfo directly, so it depends on ToGetData having run, for example
            // through CurrentInfo or DefaultInfo.
            if (!(infoModel is AdvancedModel) || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }

            AdvancedModel advancedInfo = infoModel as AdvancedModel;

            // Starts true and is cleared by the first failing option; later successes do not
            // restore it.
            bool result = true;
            Exception exception;

            #region Setting Core Multi Processing

            // The support check uses the incoming model, while the value is compared against the
            // cached current snapshot.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == advancedInfo.ItemCoreMultiProcessignSupport
                && advancedInfo.ItemCoreMultiProcessignValue != _CurrentInfo.ItemCoreMultiProcessignValue)
            {
                try
                {
                    // The component is called before _CurrentInfo changes, so if the call throws,
                    // the cached value is still the old one and the catch can restore it.
                    _AdvancedCOM.SetCoreMultiProcessingType((ENUM_COMMON_ITEM_ENABLE)advancedInfo.ItemCoreMultiProcessignValue);
                    _CurrentInfo.ItemCoreMultiProcessignValue = advancedInfo.ItemCoreMultiProcessignValue;
                    // IsNeedRestart is only ever raised here, never cleared, so one rebooting
                    // option keeps it set for the rest of the save.
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemCoreMultiProcessignReboot
                        && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }

                    OutputEventLog("Advanced Options", "Core Multi-Processing", advancedInfo.ItemCoreMultiProcessignValue);
                }
                catch (Exception ex)
                {
                    exception = ex;
                    // Puts the old value back into the caller's model so the page shows what is
                    // really in effect; the label key identifies the option in App.ExceptionList.
                    advancedInfo.ItemCoreMultiProcessignValue = _CurrentInfo.ItemCoreMultiProcessignValue;
                    if (result)
                    {
                        result = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("Advanced_Multi_Processing_Label", exception));
                }
            }

            #endregion

            #region Setting Web Camera

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == advancedInfo.ItemWebCameraSupport
                && advancedInfo.ItemWebCameraValue != _CurrentInfo.ItemWebCameraValue)
            {
                try
                {
                    // Same pattern: the ENUM_COMMON_ITEM_ENABLE cast assumes the stored int was
                    // one of that enum's values, as ToGetData loads it.
                    _AdvancedCOM.SetWebCameraType((ENUM_COMMON_ITEM_ENABLE)advancedInfo.ItemWebCameraValue);
                    _CurrentInfo.ItemWebCameraValue = advancedInfo.ItemWebCameraValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemWebCameraReboot
                        && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }

                    OutputEventLog("Advanced Options", "Web Camera", advancedInfo.ItemWebCameraValue);
                }
                catch (Exception ex)
                {
                    exception = ex;
                    // Reverting here leaves the web camera value in the caller's model equal to
                    // _CurrentInfo after a failed write.
                    advancedInfo.ItemWebCameraValue = _CurrentInfo.ItemWebCameraValue;
                    if (result)
                    {
                        result = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("Advanced_Web_Camera_Label", exception));
                }
            }

            #endregion

            #region Setting Power Button Lamp

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == advancedInfo.ItemPowerButtonLampSupport
                && advancedInfo.ItemPowerButtonLampValue != _CurrentInfo.ItemPowerButtonLampValue)
            {
                // Goes through the IButtonSetting interface of the same component object instead
                // of _AdvancedCOM.
                try
                {
                    ((IButtonSetting)App.MainFunctionCOM).SetPowerButtonLampType((ENUM_COMMON_ITEM_ENABLE)advancedInfo.ItemPowerButtonLampValue);
                    _CurrentInfo.ItemPowerButtonLampValue = advancedInfo.ItemPowerButtonLampValue;
                    // Copies the new lamp value into the button settings cache so both pages show
                    // the same state without a reload.
                    ButtonSettingAccess.Instance.CurrentInfo.ItemPowerButtonLampValue = advancedInfo.ItemPowerButtonLampValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemPowerButtonLampReboot
                        && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }

                    OutputEventLog("Advanced Options", "Power Button Lamp", advancedInfo.ItemPowerButtonLampValue);
                }
                catch (Exception ex)
                {
                    exception = ex;
                    // On failure only this page's model is reverted; the button settings cache was
                    // not touched because the setter threw first.
                    advancedInfo.ItemPowerButtonLampValue = _CurrentInfo.ItemPowerButtonLampValue;
                    if (result)
                    {
                        result = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("Advanced_Power_Lamp_Label", exception));
                }
            }

            #endregion

            #region Setting SD Host Controller

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == advancedInfo.ItemSDHostControllerSupport
                && advancedInfo.ItemSDHostControllerValue != _CurrentInfo.ItemSDHostControllerValue)
            {
                try
                {
                    // Writes the SD host controller state; after success both the cache and the
                    // caller's model hold the new value.
                    _AdvancedCOM.SetSDHostControllerType((ENUM_COMMON_ITEM_ENABLE)advancedInfo.ItemSDHostControllerValue);
                    _CurrentInfo.ItemSDHostControllerValue = advancedInfo.ItemSDHostControllerValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemSDHostControllerReboot
                        && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }

                    OutputEventLog("Advanced Options", "SD Host Controller", advancedInfo.ItemSDHostControllerValue);
                }
                catch (Exception ex)
                {
                    exception = ex;
                    // The failure is recorded and the save carries on with Wireless WAN.
                    advancedInfo.ItemSDHostControllerValue = _CurrentInfo.ItemSDHostControllerValue;
                    if (result)
                    {
                        result = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("Advanced_SD_Host_Label", exception));
                }
            }

            #endregion

            #region Setting Wireless WAN

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == advancedInfo.ItemWirelessWANSupport
                && advancedInfo.ItemWirelessWANValue != _CurrentInfo.ItemWirelessWANValue)
            {
                try
                {
                    // Only reached when the value differs from the cache, so saving the same value
                    // twice calls the component once.
                    _AdvancedCOM.SetWirelessWANType((ENUM_COMMON_ITEM_ENABLE)advancedInfo.ItemWirelessWANValue);
                    _CurrentInfo.ItemWirelessWANValue = advancedInfo.ItemWirelessWANValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemWirelessWANReboot
                        && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }

                    OutputEventLog("Advanced Options", "Wireless WAN", advancedInfo.ItemWirelessWANValue);
                }
                catch (Exception ex)
                {
                    exception = ex;
                    // Restores the caller's value so a later save does not retry a value the
                    // component rejected, unless the user changes it again.
                    advancedInfo.ItemWirelessWANValue = _CurrentInfo.ItemWirelessWANValue;
                    if (result)
                    {
                        result = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("Advanced_Wireless_WAN_Label", exception));
                }
            }

            #endregion

            #region Setting Intel Turbo Boost

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == advancedInfo.ItemTurboBoostSupport
                && advancedInfo.ItemTurboBoostValue != _CurrentInfo.ItemTurboBoostValue)
            {
                try
                {
                    // The event log text for this option is a fixed display name, not taken from
                    // resources.
                    _AdvancedCOM.SetIntelTurboBoostType((ENUM_COMMON_ITEM_ENABLE)advancedInfo.ItemTurboBoostValue);
                    _CurrentInfo.ItemTurboBoostValue = advancedInfo.ItemTurboBoostValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemTurboBoostReboot
                        && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }

                    OutputEventLog("Advanced Options", "Intel® Turbo Boost Technology 2.0", advancedInfo.ItemTurboBoostValue);
                }
                catch (Exception ex)
                {
                    exception = ex;
                    // The caller's Turbo Boost value goes back to the cached one after a failed
                    // write.
                    advancedInfo.ItemTurboBoostValue = _CurrentInfo.ItemTurboBoostValue;
                    if (result)
                    {
                        result = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("Advanced_Turbo_Boost_Label", exception));
                }
            }

            #endregion

            #region Setting Memory Performance

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == advancedInfo.ItemMemoryPerformanceSupport
                && advancedInfo.ItemMemoryPerformanceValue != _CurrentInfo.ItemMemoryPerformanceValue)
            {
                try
                {
                    // Unlike the other options, the value is cast to ENUM_MEMORY_SPEED_TYPE,
                    // matching the values loaded into ItemMemoryPerformanceList.
                    _AdvancedCOM.SetMemorySpeedType((ENUM_MEMORY_SPEED_TYPE)advancedInfo.ItemMemoryPerformanceValue);
                    _CurrentInfo.ItemMemoryPerformanceValue = advancedInfo.ItemMemoryPerformanceValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemMemoryPerformanceReboot
                        && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }

                    // The log text is "Battery life" only when the value equals
                    // Memory_Speed_BatteryLife; any other value is logged as "Performance".
                    string strValue = (int)ENUM_MEMORY_SPEED_TYPE.Memory_Speed_BatteryLife == advancedInfo.ItemMemoryPerformanceValue ? "Battery life" : "Performance";
                    OutputEventLog("Advanced Options", "Memory Performance Mode", strValue, advancedInfo.ItemMemoryPerformanceValue);
                }
                catch (Exception ex)
                {
                    exception = ex;
                    // The failure path matches the other options, even though this one uses the
                    // memory speed enum.
                    advancedInfo.ItemMemoryPerformanceValue = _CurrentInfo.ItemMemoryPerformanceValue;
                    if (result)
                    {
                        result = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("Advanced_Memory_Performance_Label", exception));
                }
            }

            #endregion

            #region Setting Critical Battery Wake-up

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == advancedInfo.ItemCriticalBatteryWakeupSupport
                && advancedInfo.ItemCriticalBatteryWakeupValue != _CurrentInfo.ItemCriticalBatteryWakeupValue)
            {
                try
                {
                    // This is the last option written; its outcome is the last that can clear
                    // result before the method returns.
                    _AdvancedCOM.SetCriticalBatteryWakeupType((ENUM_COMMON_ITEM_ENABLE)advancedInfo.ItemCriticalBatteryWakeupValue);
                    _CurrentInfo.ItemCriticalBatteryWakeupValue = advancedInfo.ItemCriticalBatteryWakeupValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemCriticalBatteryWakeupReboot
                        && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }

                    OutputEventLog("Advanced Options", "Critical Battery Wake-up", advancedInfo.ItemCriticalBatteryWakeupValue);
                }
                catch (Exception ex)
                {
                    exception = ex;
                    // Reverting here keeps the caller's model and the cache in step for the next
                    // save.
                    advancedInfo.ItemCriticalBatteryWakeupValue = _CurrentInfo.ItemCriticalBatteryWakeupValue;
                    if (result)
                    {
                        result = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("Advanced_Critical_Battery_Label", exception));
                }
            }

            #endregion

            LogHelper.WriteWithMethod("Return");
            // False means at least one option failed; details are in App.ExceptionList.
            return result;
        }

        #endregion
    }
}
