/*
 * Loads and saves the LAN tab's settings, built-in LAN and wake-on-LAN, through a COM object taken
 * from App.MainFunctionCOM. A single lazily created instance keeps two LANModel objects: the
 * device's current values and its defaults. ToGetData fills both together the first time either
 * property is read. ToSaveData compares a caller's model with the cached current values, writes
 * only items that are shown and changed, and updates the cache so later saves compare against what
 * the device now holds. Failed writes are rolled back in the caller's model and queued in
 * App.ExceptionList, and reboot-flagged items set App.IsNeedRestart.
 */
using System;
using EltaLin;
using LanvoLor;
using LanvoLor.Base;
using LanvoLor.Model;
using ZenveLia;

namespace LanvoLor.DataAccess
{
    public class LANDataAccess : BaseAccess
    {
        /// <summary>
        /// COM接口
        /// </summary>
        private ILAN _LANCOM;

        /// <summary>
        /// Cached device values that ToSaveData both compares against and updates. ToSaveData reads
        /// this field directly, so CurrentInfo, DefaultInfo or ToGetData must have run before a
        /// save.
        /// </summary>
        private LANModel _CurrentInfo;
        public LANModel CurrentInfo
        {
            get 
            {
                // ToGetData creates both models in one pass, so reading either property once loads
                // both, and later reads return the cached objects without querying the device
                // again.
                if (null == _CurrentInfo)
                {
                    ToGetData();
                }
                return _CurrentInfo; 
            }
        }
        /// <summary>
        /// Defaults reported by the device; ToGetData fills this model, but ToSaveData does not
        /// change it.
        /// </summary>
        private LANModel _DefaultInfo;
        public LANModel DefaultInfo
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

        private static LANDataAccess _instance;
        /// <summary>
        /// Created on the first read of Instance; the private constructor does no work, so nothing
        /// is read from the device until CurrentInfo, DefaultInfo or ToGetData is used.
        /// </summary>
        public static LANDataAccess Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LANDataAccess();
                }
                return _instance;
            }
        }
        private LANDataAccess()
        {

        }

        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");
            // Models are created only once and then overwritten in place, so a repeated call
            // refreshes the same objects that callers already hold.
            if (null == _CurrentInfo)
            {
                _CurrentInfo = new LANModel();               
            }
            if (null == _DefaultInfo)
            {
                _DefaultInfo = new LANModel();               
            }
            if (null == _LANCOM)
            {
                // The COM object is looked up once and reused for every later read and write.
                _LANCOM = App.MainFunctionCOM as ILAN;
            }
            // In user mode the device isn't queried: the tab is marked disabled, and the item
            // fields keep whatever the models already held.
            if (App.IsUserMode)
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
                _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.LAN;
            }
            else
            {
                // Hide is the value passed in by ref, so if the call returns without setting it
                // the tab stays hidden; an exception disables the tab instead of hiding it.
                ENUM_COMMON_ITEM_SUPPORT enumSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                try
                {
                    _LANCOM.GetTabLANSupportType(ref enumSupportType);
                    _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = enumSupportType;
                }
                catch
                {
                    _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
                }

                // A hidden tab stops here, leaving TabName and every item field unset.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
                {
                    return;
                }
                else
                {
                    _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.LAN;
                    // One struct is passed by ref to both item queries below.
                    STRUCT_COMMON_ITEM_INFOR sciInfo = new STRUCT_COMMON_ITEM_INFOR();
                    #region 取得Built-In LAN情報
                    try
                    {
                        _LANCOM.GetBuiltInLANType(ref sciInfo);
                        _CurrentInfo.ItemBuiltInLANSupport = _DefaultInfo.ItemBuiltInLANSupport = sciInfo.IsSupport;
                        // Values and the reboot flag are copied only for a visible item. Current
                        // and default values come from CurrentSetting and DefaultSetting, while
                        // support and reboot are shared by both models.
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemBuiltInLANSupport)
                        {
                            _CurrentInfo.ItemBuiltInLANValue = (int)sciInfo.CurrentSetting.BuiltInLANType;
                            _DefaultInfo.ItemBuiltInLANValue = (int)sciInfo.DefaultSetting.BuiltInLANType;
                            _CurrentInfo.ItemBuiltInLANReboot = _DefaultInfo.ItemBuiltInLANReboot = (EnumTrueFalse)sciInfo.bNeedReboot;
                        }
                    }
                    catch
                    {
                        _CurrentInfo.ItemBuiltInLANSupport = _DefaultInfo.ItemBuiltInLANSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
                    }
                    #endregion
                    #region 取得WakeupOnLAN情報
                    try
                    {
                        _LANCOM.GetWakeupOnLANType(ref sciInfo);
                        _CurrentInfo.ItemWakeupOnLANSupport = _DefaultInfo.ItemWakeupOnLANSupport = sciInfo.IsSupport;
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemWakeupOnLANSupport)
                        {
                            _CurrentInfo.ItemWakeupOnLANValue = (int)sciInfo.CurrentSetting.WakeupOnLANType;
                            _DefaultInfo.ItemWakeupOnLANValue = (int)sciInfo.DefaultSetting.WakeupOnLANType;
                            _CurrentInfo.ItemWakeupOnLANReboot = _DefaultInfo.ItemWakeupOnLANReboot = (EnumTrueFalse)sciInfo.bNeedReboot;
                            // Only the current model is adjusted: when built-in LAN is present but
                            // currently off, wake-on-LAN is greyed out. For example, built-in
                            // Item_Disable with wake support Show gives current Disable, while the
                            // default keeps Show.
                            if (_CurrentInfo.ItemBuiltInLANValue == (int)ENUM_COMMON_ITEM_ENABLE.Item_Disable &&
                                ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemBuiltInLANSupport)
                            {
                                _CurrentInfo.ItemWakeupOnLANSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
                            }
                        }
                    }
                    catch
                    {
                        _CurrentInfo.ItemWakeupOnLANSupport = _DefaultInfo.ItemWakeupOnLANSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
                    }
                    #endregion

                    // With both items hidden there is nothing to show, so the tab falls back to
                    // disabled rather than hidden.
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemWakeupOnLANSupport &&
                        ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemBuiltInLANSupport)
                    {
                        _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Disable;
                    }
                }
                LogHelper.WriteWithMethod("Return");
            }
        }

        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");
            // Only a LANModel on a tab marked Show is saved; anything else returns false without
            // touching the device.
            if (infoModel is LANModel && ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.TabSupportType)
            {
                // Stays true when no item differs, so an unchanged model counts as a successful
                // save.
                bool isSuccess = true;
                LANModel currentLanModel = infoModel as LANModel;
                #region Wakup On LAN設定
                // Wake-on-LAN is written before built-in LAN. If the same save turns built-in LAN
                // off, the forced wake-on-LAN disable below overrides a value written here.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemWakeupOnLANSupport
                    && currentLanModel.ItemWakeupOnLANValue != _CurrentInfo.ItemWakeupOnLANValue)
                {
                    //デバイスに保存
                    try
                    {
                        _LANCOM.SetWakeupOnLANType((ENUM_COMMON_ITEM_ENABLE)currentLanModel.ItemWakeupOnLANValue);
                        // The cache is updated only after the device call returns, so later
                        // comparisons use the value the device accepted.
                        _CurrentInfo.ItemWakeupOnLANValue = currentLanModel.ItemWakeupOnLANValue;
                        if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemWakeupOnLANReboot && !App.IsNeedRestart)
                        {
                            App.IsNeedRestart = true;
                        }
                        OutputEventLog("LAN", "Wake-up on LAN", currentLanModel.ItemWakeupOnLANValue);
                    }
                    catch (Exception ex)
                    {
                        // Rolls the caller's value back to the cached one so the model shows what
                        // the device still holds, then records the failure under the item's label
                        // key; the built-in section below still runs.
                        currentLanModel.ItemWakeupOnLANValue = _CurrentInfo.ItemWakeupOnLANValue;
                        if (isSuccess)
                        {
                            isSuccess = false;
                        }
                        App.ExceptionList.Add(new SaveSettingsException("LAN_Wake_Up_Label", ex));
                    }
                }
                #endregion

                #region EmbeddedLAN設定
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemBuiltInLANSupport
                   && currentLanModel.ItemBuiltInLANValue != _CurrentInfo.ItemBuiltInLANValue)
                {
                    //デバイスに保存
                    try
                    {
                        _LANCOM.SetBuiltInLANType((ENUM_COMMON_ITEM_ENABLE)currentLanModel.ItemBuiltInLANValue);
                        // Turning built-in LAN off also turns wake-on-LAN off on the device, and
                        // the cached wake-on-LAN value follows it. A failure there is swallowed,
                        // so the built-in change still counts as saved.
                        if (currentLanModel.ItemBuiltInLANValue == (int)ENUM_COMMON_ITEM_ENABLE.Item_Disable)
                        {
                            try
                            {
                                _LANCOM.SetWakeupOnLANType(ENUM_COMMON_ITEM_ENABLE.Item_Disable);
                                _CurrentInfo.ItemWakeupOnLANValue = (int)ENUM_COMMON_ITEM_ENABLE.Item_Disable;
                            }
                            catch { }
                            // Logged after the inner try, whether or not the wake-on-LAN write
                            // succeeded.
                            OutputEventLog("LAN", "Wake-up on LAN", 0);
                        }
                        // Reached only when SetBuiltInLANType didn't throw; a throw skips the
                        // cache update and restart flag and goes straight to the rollback.
                        _CurrentInfo.ItemBuiltInLANValue = currentLanModel.ItemBuiltInLANValue;
                        if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemBuiltInLANReboot && !App.IsNeedRestart)
                        {
                            App.IsNeedRestart = true;
                        }
                        OutputEventLog("LAN", "Built-in LAN", currentLanModel.ItemBuiltInLANValue);
                    }
                    catch (Exception ex)
                    {
                        // Same rollback as for wake-on-LAN, so the caller's built-in value matches
                        // the cache again.
                        currentLanModel.ItemBuiltInLANValue = _CurrentInfo.ItemBuiltInLANValue;
                        if (isSuccess)
                        {
                            isSuccess = false;
                        }
                        App.ExceptionList.Add(new SaveSettingsException("LAN_Built_In_Label", ex));
                    }
                }
                #endregion

                LogHelper.WriteWithMethod("Return");
                // False if either item's device write threw; each failure has already been added
                // to App.ExceptionList.
                return isSuccess;
            }
            else
            {
                return false;
            }
        }
    }
}
