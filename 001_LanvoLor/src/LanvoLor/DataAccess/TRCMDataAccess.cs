/*
 * Reads the TRCM setting through the main function COM object into two cached models, one for
 * current values and one for defaults, and writes a changed value back. ToGetData first reads the
 * tab's support type and stops if it is hidden. It then reads the single TRCM item and hides the
 * tab again if that item is hidden. ToSaveData acts only when the tab is shown and the incoming
 * value differs from the cached one. CurrentInfo and DefaultInfo call ToGetData on first use, and
 * the lazily built singleton shares both models with every caller.
 */
using System;
using System.Windows;

using ZenveLia;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.Model;


namespace LanvoLor.DataAccess
{
    /// <summary>
    /// TRCM数据获取类
    /// </summary>
    class TRCMDataAccess : BaseAccess
    {
        /// <summary>
        /// TRCM COM实例
        /// </summary>
        private ITRCM _TRCMCOM;

        /// <summary>
        /// .Net更新用 实例
        /// </summary>
        private TRCMModel _CurrentInfo;

        /// <summary>
        /// .Net更新用 实例
        /// </summary>
        private TRCMModel _DefaultInfo;

        /// <summary>
        /// Model属性
        /// </summary>
        public TRCMModel CurrentInfo
        {
            get
            {
                // ToGetData creates both models before any COM call, so after one call both
                // properties return non-null models, even when the tab turns out hidden.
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
        public TRCMModel DefaultInfo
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
        private static TRCMDataAccess _instance;

        /// <summary>
        /// 单体实例
        /// </summary>
        public static TRCMDataAccess Instance
        {
            get
            {
                // Built on first access and kept in the static field; the private constructor
                // leaves no other way to get an instance.
                if (null == _instance)
                {
                    _instance = new TRCMDataAccess();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        private TRCMDataAccess()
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
                // The models are created once and reused, so a repeated ToGetData overwrites
                // fields in place and leaves the ones it does not reach as they were.
                _CurrentInfo = new TRCMModel();
            }

            if (null == _DefaultInfo)
            {
                _DefaultInfo = new TRCMModel();
            }
            // 主功能COM实例
            if (null == _TRCMCOM)
            {
                // The as cast yields null when the COM object does not implement ITRCM; the next
                // call then throws inside its try, and the catch treats that as Hide.
                _TRCMCOM = App.MainFunctionCOM as ITRCM;
            }
            
            // 存放Supported信息
            ENUM_COMMON_ITEM_SUPPORT eSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            // COM数据缓存变量
            STRUCT_COMMON_ITEM_INFOR stItemInfo = new STRUCT_COMMON_ITEM_INFOR();

            #region TRCM Tab

            try
            {
                _TRCMCOM.GetTabTRCMSupportType(ref eSupport);
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = eSupport;
            }
            catch
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            // 如果TRCM的Tab Supported是Hide的话，不做下列的处理
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
                // This early exit skips the item read and the "Return" log line.
                return;
            }

            // The localized name comes from the application resources and is also stored in the
            // shared LeftButtonName.TRCM.
            LeftButtonName.TRCM = (string)Application.Current.FindResource("TRCM_Tab_Name");
            _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.TRCM;

            stItemInfo = new STRUCT_COMMON_ITEM_INFOR();
            try
            {
                _TRCMCOM.GetTRCMType(ref stItemInfo);

                _CurrentInfo.ItemTRCMSupport = _DefaultInfo.ItemTRCMSupport = stItemInfo.IsSupport;

                // 如果TRCM是Hide的话，不做下列的处理
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemTRCMSupport)
                {
                    // Current and default values come from the two settings of one struct and are
                    // kept as ints; the reboot flag is shared by both models.
                    _CurrentInfo.ItemTRCMStatusValue       = (int)stItemInfo.CurrentSetting.TRCMType;
                    _DefaultInfo.ItemTRCMStatusValue       = (int)stItemInfo.DefaultSetting.TRCMType;
                    _CurrentInfo.ItemTRCMReboot = _DefaultInfo.ItemTRCMReboot = (EnumTrueFalse)stItemInfo.bNeedReboot;
                }
            }
            catch
            {
                _DefaultInfo.ItemTRCMSupport = _CurrentInfo.ItemTRCMSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            // 如果TRCM的UI全都是Hide，设定TRCMTab为Hide显示
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemTRCMSupport)
            {
                // TRCM is the only item, so the tab stays visible only when that item is visible.
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            LogHelper.WriteWithMethod("Return");
            #endregion
        }

        /// <summary>
        /// 保存到BIOS方法
        /// </summary>
        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");
            // 先对传过来的对象进行类型判断，是不是当前对象的数据对象
            if (!(infoModel is TRCMModel) || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }

            // 是否存储成功
            bool isSaveSuccess = true;

            TRCMModel trcmInfo = infoModel as TRCMModel;

            // 个别项目开始

            #region TRCM Receiver

            // 如果支持，则检查是否有变动，如果有变化再进行配置Save
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemTRCMSupport &&
                trcmInfo.ItemTRCMStatusValue != _CurrentInfo.ItemTRCMStatusValue)
            {

                try
                {
                    // This runs only for a shown, changed item, for example cached 1 and incoming
                    // 0. An incoming 1 skips the write and still returns true. The int is cast to
                    // ENUM_COMMON_ITEM_ENABLE for the setter.
                    _TRCMCOM.SetTRCMType((ENUM_COMMON_ITEM_ENABLE)trcmInfo.ItemTRCMStatusValue);

                    // The cache is updated only after the setter returns, so the next save
                    // compares against the value actually written.
                    _CurrentInfo.ItemTRCMStatusValue = trcmInfo.ItemTRCMStatusValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemTRCMReboot && false == App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                    // 输出Event Log
                    base.OutputEventLog("Remote Control Receiver Setting", "Remote Control Receiver Setting", trcmInfo.ItemTRCMStatusValue);
                }
                catch (Exception ex)
                {
                    // The caller's model is rolled back to the cached value, the method will
                    // return false, and the exception is queued under the item's label key.
                    trcmInfo.ItemTRCMStatusValue = _CurrentInfo.ItemTRCMStatusValue;

                    if (isSaveSuccess)
                    {
                        isSaveSuccess = false;
                    }

                    App.ExceptionList.Add(new SaveSettingsException("TRCM_Name", ex));
                }
            }

            #endregion

            // 个别项目结束

            LogHelper.WriteWithMethod("Return");
            return isSaveSuccess;
        }
        public static bool bIsJPLang = false;
    }
}
