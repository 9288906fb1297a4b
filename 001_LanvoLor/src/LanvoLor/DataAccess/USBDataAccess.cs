/*
 * Reads three USB settings through the main function COM object into cached current and default
 * models: legacy USB support, the internal USB 3.0 controller and CDP charge mode. In user mode no
 * COM call is made and the tab is simply hidden. Otherwise the tab support type is read first, and
 * each item is read in its own try, so one failure hides only that item. The tab is hidden when
 * all three items are hidden. ToSaveData needs a shown tab and writes each item whose incoming
 * value differs from the cache. It carries on after a failed item and returns false if any write
 * failed.
 */
using System;

using ZenveLia;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.Model;


namespace LanvoLor.DataAccess
{
    /// <summary>
    /// USB数据获取类
    /// </summary>
    public class USBDataAccess : BaseAccess
    {
        /// <summary>
        /// USB COM实例
        /// </summary>
        private IUSB _USBCOM;

        /// <summary>
        /// .Net更新用 实例
        /// </summary>
        private USBModel _CurrentInfo;

        /// <summary>
        /// .Net更新用 实例
        /// </summary>
        private USBModel _DefaultInfo;

        /// <summary>
        /// Model属性
        /// </summary>
        public USBModel CurrentInfo
        {
            get
            {
                // ToGetData creates both models before anything else, so this property never
                // returns null after the call, even in user mode or with a hidden tab.
                if (null == _CurrentInfo)
                {
                    ToGetData();
                }
                return _CurrentInfo;
            }
        }

        /// <summary>
        /// Model属性
        /// </summary>
        public USBModel DefaultInfo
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
        /// 单体实例
        /// </summary>
        private static USBDataAccess _instance;

        /// <summary>
        /// 单体实例
        /// </summary>
        public static USBDataAccess Instance
        {
            get
            {
                if (null == _instance)
                {
                    // Built on first access and kept in the static field; the private constructor
                    // leaves no other way to obtain one.
                    _instance = new USBDataAccess();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        private USBDataAccess()
        {
            
        }

        /// <summary>
        /// 从BIOS获取数据方法
        /// </summary>
        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");

            // 如果Model是空，则重新创建
            if (null == _CurrentInfo)
            {
                // The models are created once and reused, so a later ToGetData leaves the fields
                // it does not reach as they were, such as the item values in user mode.
                _CurrentInfo = new USBModel();
            }

            if (null == _DefaultInfo)
            {
                _DefaultInfo = new USBModel();
            }
            // 主功能COM实例
            if (null == _USBCOM)
            {
                // A COM object that does not implement IUSB gives null here; the first call then
                // throws inside its try, and the tab falls back to Hide.
                _USBCOM = App.MainFunctionCOM as IUSB;
            }
            
            // 存放Supported信息
            ENUM_COMMON_ITEM_SUPPORT eSupport;
            // COM数据缓存变量
            STRUCT_COMMON_ITEM_INFOR stItemInfo;

            // User mode skips every COM call, so ToSaveData, which needs a shown tab, returns
            // false for every save in this mode. Neither this branch nor the early return below
            // writes the "Return" log line.
            if (App.IsUserMode)
            {
                ///////////////////////////////////////////////////////////////////////////////////////////
                // COM禁用

                // Users模式下，USB Tab设定为Hide状态：
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            else
            {
                ///////////////////////////////////////////////////////////////////////////////////////////
                // COM可用

                #region USB Tab

                eSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                try
                {
                    // The COM call fills eSupport through ref; any exception from it hides the tab
                    // for both models.
                    _USBCOM.GetTabUSBSupportType(ref eSupport);
                    _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = eSupport;
                }
                catch
                {
                    _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                // 如果USB的Tab Supported是Hide的话，不做下列的处理
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
                {
                    return;
                }

                // Unlike the tab type, the name is not read from COM but copied from the shared
                // LeftButtonName.USB.
                _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.USB;

                // One struct is reused for all three item reads and is not recreated between them.
                stItemInfo = new STRUCT_COMMON_ITEM_INFOR();
                try
                {
                    _USBCOM.GetLegacyUSBType(ref stItemInfo);

                    _CurrentInfo.ItemLegacyUSBSupport = _DefaultInfo.ItemLegacyUSBSupport = stItemInfo.IsSupport;

                    // 如果Legacy USB是Hide的话，不做下列的处理
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemLegacyUSBSupport)
                    {
                        // Current and default values are kept as ints read from the two settings
                        // of one struct; the reboot flag applies to both models.
                        _CurrentInfo.ItemLegacyUSBValue = (int)stItemInfo.CurrentSetting.LegacyUSBType;
                        _DefaultInfo.ItemLegacyUSBValue = (int)stItemInfo.DefaultSetting.LegacyUSBType;
                        _CurrentInfo.ItemLegacyUSBReboot = _DefaultInfo.ItemLegacyUSBReboot = (EnumTrueFalse)stItemInfo.bNeedReboot;

                    }
                }
                catch
                {
                    // A failure here hides only the legacy item; the other two reads still run.
                    _DefaultInfo.ItemLegacyUSBSupport = _CurrentInfo.ItemLegacyUSBSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                try
                {
                    _USBCOM.GetUSB30ControllerType(ref stItemInfo);

                    _CurrentInfo.ItemInternalUSB30Support = _DefaultInfo.ItemInternalUSB30Support = stItemInfo.IsSupport;

                    // 如果USB3.0 Controller是Hide的话，不做下列的处理
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemInternalUSB30Support)
                    {
                        _CurrentInfo.ItemInternalUSB30Value = (int)stItemInfo.CurrentSetting.USB30ControllerType;
                        _DefaultInfo.ItemInternalUSB30Value = (int)stItemInfo.DefaultSetting.USB30ControllerType;
                        _CurrentInfo.ItemInternalUSB30Reboot = _DefaultInfo.ItemInternalUSB30Reboot = (EnumTrueFalse)stItemInfo.bNeedReboot;

                    }
                }
                catch
                {
                    _DefaultInfo.ItemInternalUSB30Support = _CurrentInfo.ItemInternalUSB30Support = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                try
                {
                    _USBCOM.GetUSBCDPModeType(ref stItemInfo);

                    _CurrentInfo.ItemSystemOnCDPChargeSupport = _DefaultInfo.ItemSystemOnCDPChargeSupport = stItemInfo.IsSupport;

                    // 如果CDP Charge Mode是Hide的话，不做下列的处理
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemSystemOnCDPChargeSupport)
                    {
                        _CurrentInfo.ItemSystemOnCDPChargeValue = (int)stItemInfo.CurrentSetting.USBCDPModeType;
                        _DefaultInfo.ItemSystemOnCDPChargeValue = (int)stItemInfo.DefaultSetting.USBCDPModeType;
                        _CurrentInfo.ItemSystemOnCDPChargeReboot = _DefaultInfo.ItemSystemOnCDPChargeReboot = (EnumTrueFalse)stItemInfo.bNeedReboot;
                    }
                }
                catch
                {
                    _DefaultInfo.ItemSystemOnCDPChargeSupport = _CurrentInfo.ItemSystemOnCDPChargeSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                // Tab不支持时，进行以下配置
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemLegacyUSBSupport &&
                    ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemInternalUSB30Support &&
                    ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemSystemOnCDPChargeSupport)
                {
                    _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
                #endregion

                LogHelper.WriteWithMethod("Return");
            }
        }

        /// <summary>
        /// 保存到BIOS方法
        /// </summary>
        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");
            // 先对传过来的对象进行类型判断，是不是当前对象的数据对象
            if (!(infoModel is USBModel) || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }

            // 是否存储成功
            bool isSaveSuccess = true;

            USBModel usbInfo = infoModel as USBModel;

            // 个别项目开始

            #region USB Legacy Support

            // 如果支持，则检查是否有变动，如果有变化再进行配置Save
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemLegacyUSBSupport &&
                usbInfo.ItemLegacyUSBValue != _CurrentInfo.ItemLegacyUSBValue)
            {

                try
                {
                    // Each item is written only when it is shown and changed, for example cached 1
                    // and incoming 0. The int is cast to ENUM_COMMON_ITEM_ENABLE for the setter.
                    // The cache is updated only after the setter returns, so the next save
                    // compares against what was written.
                    _USBCOM.SetLegacyUSBType((ENUM_COMMON_ITEM_ENABLE)usbInfo.ItemLegacyUSBValue);

                    _CurrentInfo.ItemLegacyUSBValue = usbInfo.ItemLegacyUSBValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemLegacyUSBReboot && false == App.IsNeedRestart)
                    {
                        // The restart flag is only raised here, never cleared, so one item that
                        // needs a reboot keeps it set whatever later items do.
                        App.IsNeedRestart = true;
                    }
                    // 输出Event Log
                    base.OutputEventLog("USB", "Legacy USB Support", usbInfo.ItemLegacyUSBValue);
                }
                catch (Exception ex)
                {
                    // The caller's model is rolled back to the cached value so it matches the last
                    // known setting, and the exception is queued under the item's label key.
                    usbInfo.ItemLegacyUSBValue = _CurrentInfo.ItemLegacyUSBValue;

                    if (isSaveSuccess)
                    {
                        isSaveSuccess = false;
                    }

                    App.ExceptionList.Add(new SaveSettingsException("USB_Legacy_Support_Label", ex));
                }
            }

            #endregion

            #region USB Internal USB3.0 Controller

            // 如果支持，则检查是否有变动，如果有变化再进行配置Save
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemInternalUSB30Support &&
                usbInfo.ItemInternalUSB30Value != _CurrentInfo.ItemInternalUSB30Value)
            {

                try
                {
                    // This runs even if the legacy write failed, since each item is saved on its
                    // own.
                    _USBCOM.SetUSB30ControllerType((ENUM_COMMON_ITEM_ENABLE)usbInfo.ItemInternalUSB30Value);

                    _CurrentInfo.ItemInternalUSB30Value = usbInfo.ItemInternalUSB30Value;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemInternalUSB30Reboot && false == App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                    // 输出Event Log
                    base.OutputEventLog("USB", "Internal USB3.0 Controller", usbInfo.ItemInternalUSB30Value);
                }
                catch (Exception ex)
                {
                    usbInfo.ItemInternalUSB30Value = _CurrentInfo.ItemInternalUSB30Value;

                    if (isSaveSuccess)
                    {
                        isSaveSuccess = false;
                    }

                    App.ExceptionList.Add(new SaveSettingsException("USB_USB30_Controller_Label", ex));
                }
            }

            #endregion

            #region USB System ON CDP Charge Mode Support

            // 如果支持，则检查是否有变动，如果有变化再进行配置Save
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemSystemOnCDPChargeSupport &&
                usbInfo.ItemSystemOnCDPChargeValue != _CurrentInfo.ItemSystemOnCDPChargeValue)
            {

                try
                {
                    _USBCOM.SetUSBCDPModeType((ENUM_COMMON_ITEM_ENABLE)usbInfo.ItemSystemOnCDPChargeValue);

                    _CurrentInfo.ItemSystemOnCDPChargeValue = usbInfo.ItemSystemOnCDPChargeValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemSystemOnCDPChargeReboot && false == App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                    // 输出Event Log
                    base.OutputEventLog("USB", "System ON CDP Charge Mode", usbInfo.ItemSystemOnCDPChargeValue);
                }
                catch (Exception ex)
                {
                    // As with the other items, a failed CDP write rolls back only this field and
                    // leaves earlier successful writes in place.
                    usbInfo.ItemSystemOnCDPChargeValue = _CurrentInfo.ItemSystemOnCDPChargeValue;

                    if (isSaveSuccess)
                    {
                        isSaveSuccess = false;
                    }

                    App.ExceptionList.Add(new SaveSettingsException("USB_CDP_Charge_Label", ex));
                }
            }

            #endregion

            // 个别项目结束

            LogHelper.WriteWithMethod("Return");
            // Returns true when every changed item was written or nothing changed. For example, a
            // failed legacy write and a successful USB 3.0 write give false, while the USB 3.0
            // value stays written.
            return isSaveSuccess;
        }
    }
}
