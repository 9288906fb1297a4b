/*
 * Reads SATA-related firmware settings through the interface held in App.MainFunctionCOM and
 * writes changed values back to it. Values are kept in two models: CurrentInfo holds the active
 * values and DefaultInfo holds the default ones. Both getters fill the models lazily through
 * ToGetData on first access. ToGetData decides whether the tab and each of its two items (eSATA
 * and SATA interface) are shown. ToSaveData compares a UI model against CurrentInfo and pushes
 * only the items that differ, so ToGetData must have run before any save.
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
    public class SATADataAccess : BaseAccess
    {
        /// <summary>
        /// Resolved on the first ToGetData call and reused afterwards; ToSaveData calls through it
        /// without checking for null.
        /// </summary>
        ISATA _SATACOM = null;

        #region property

        /// <summary>
        /// Any first read triggers a full load, which also fills DefaultInfo; a later read returns
        /// the same instance without reloading.
        /// </summary>
        public SATAModel CurrentInfo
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
        private SATAModel _CurrentInfo = null;

        public SATAModel DefaultInfo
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
        private SATAModel _DefaultInfo = null;
        #endregion

        #region member
        /// <summary>
        /// Lazy singleton with no locking, so concurrent first access could create more than one
        /// instance.
        /// </summary>
        static SATADataAccess _instance = null;

        public static SATADataAccess Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SATADataAccess();
                }
                return _instance;
            }
        }

        private SATADataAccess()
        {
        }
        #endregion

        #region override
        /// <summary>
        /// Each failing query is caught and turns only that item hidden, so one failed call does
        /// not stop the other items loading. Paired values are assigned to both models, and every
        /// item's result depends on the tab-level result read first.
        /// </summary>
        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");
            if (null == _CurrentInfo)
            {
                _CurrentInfo = new SATAModel();
            }
            if (null == _DefaultInfo)
            {
                _DefaultInfo = new SATAModel();
            }
            if (null == _SATACOM)
            {
                _SATACOM = App.MainFunctionCOM as ISATA;
            }

            ENUM_COMMON_ITEM_SUPPORT supportType;

            // In user mode the tab is hidden and the interface is never queried, so every item
            // property keeps its initial value.
            if (App.IsUserMode)
            {
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            else
            {
                supportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                //总开关
                try
                {
                    _SATACOM.GetTabSATASupportType(ref supportType);
                    _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = supportType;
                }
                catch
                {
                    _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                // With the tab hidden, no item is read; the method returns before the tab name is
                // set.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
                {
                    return;
                }

                //tab name
                _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.SATA;

                //设置各个子项的数据
                STRUCT_COMMON_ITEM_INFOR infor = new STRUCT_COMMON_ITEM_INFOR();

                //esata
                try
                {
                    _SATACOM.GetESATAType(ref infor);
                    _CurrentInfo.ItemESATASupport = _DefaultInfo.ItemESATASupport = infor.IsSupport;
                    // Setting values and the reboot flag are copied only for shown or otherwise
                    // non-hidden items; a hidden item keeps whatever values the models already
                    // held.
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemESATASupport)
                    {
                        //Setting
                        _CurrentInfo.ItemESATAValue = (int)infor.CurrentSetting.SATAeSATAType;
                        _DefaultInfo.ItemESATAValue = (int)infor.DefaultSetting.SATAeSATAType;
                        //Reboot
                        _CurrentInfo.ItemESATAReboot = _DefaultInfo.ItemESATAReboot = (EnumTrueFalse)infor.bNeedReboot;
                    }
                }
                catch
                {
                    _CurrentInfo.ItemESATASupport = _DefaultInfo.ItemESATASupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                //sata interface
                try
                {
                    _SATACOM.GetSATAInterfaceSettingType(ref infor);
                    _CurrentInfo.ItemSATAInterfaceSupport = _DefaultInfo.ItemSATAInterfaceSupport = infor.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemSATAInterfaceSupport)
                    {
                        //Setting
                        _CurrentInfo.ItemSATAInterfaceValue = (int)infor.CurrentSetting.SATAInterfaceSettingType;
                        _DefaultInfo.ItemSATAInterfaceValue = (int)infor.DefaultSetting.SATAInterfaceSettingType;
                        //Reboot
                        _CurrentInfo.ItemSATAInterfaceReboot = _DefaultInfo.ItemSATAInterfaceReboot = (EnumTrueFalse)infor.bNeedReboot;

                        // Both lists are cleared before refilling so that a repeated ToGetData
                        // does not append duplicate entries.
                        _CurrentInfo.ItemSATAInterfaceList.Clear();
                        _DefaultInfo.ItemSATAInterfaceList.Clear();
                        List<SettingModel> list = InitSATAInterfaceSettingList(infor.iSupportTypes);
                        // The same SettingModel objects are added to both lists, so an edit to an
                        // entry made through one model is seen through the other.
                        list.ForEach(p =>
                            {
                                _CurrentInfo.ItemSATAInterfaceList.Add(p);
                                _DefaultInfo.ItemSATAInterfaceList.Add(p);
                            });
                    }
                }
                catch
                {
                    _CurrentInfo.ItemSATAInterfaceSupport = _DefaultInfo.ItemSATAInterfaceSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                //如果所有子项都未取到(或取到TaB页隐藏的值)时，隐藏整个TAB页
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemESATASupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemSATAInterfaceSupport)
                {
                    _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                LogHelper.WriteWithMethod("Return");
            }
        }

        /// <summary>
        /// Builds the choice list from a bit mask. Bit value 2 adds Battery_Life and bit value 1
        /// adds Performance, in that order. For example, a mask of 3 yields both entries with
        /// Battery_Life first, a mask of 1 yields only Performance, and 0 yields an empty list.
        /// Each display text comes from an application resource keyed by the enum member's name, so
        /// a missing resource makes FindResource throw.
        /// </summary>
        private List<SettingModel> InitSATAInterfaceSettingList(int iSupportTypes)
        {
            List<SettingModel> list = new List<SettingModel>();
            Application app = Application.Current;

            if ((iSupportTypes & 2) != 0)
            {
                list.Add(new SettingModel() { Text = (String)app.FindResource(ENUM_SATA_TYPE.SATA_INTERFACE_SETTING_Battery_Life.ToString()), Value = (int)ENUM_SATA_TYPE.SATA_INTERFACE_SETTING_Battery_Life });
            }
            if ((iSupportTypes & 1) != 0)
            {
                list.Add(new SettingModel() { Text = (String)app.FindResource(ENUM_SATA_TYPE.SATA_INTERFACE_SETTING_Performance.ToString()), Value = (int)ENUM_SATA_TYPE.SATA_INTERFACE_SETTING_Performance });
            }            
            return list;
        }

        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");
            // A model of another type, or a tab that is not shown, makes the method write nothing
            // and return false.
            if (!(infoModel is SATAModel)
                || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {//总开关关闭，不保存
                return false;
            }

            bool bReturn = true;

            SATAModel uiSATAModel = infoModel as SATAModel;

            // Only items whose support state is Support_Show are written. Other non-hidden states
            // are read by ToGetData but never saved.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemESATASupport
                && uiSATAModel.ItemESATAValue != _CurrentInfo.ItemESATAValue)
            {//子项开关打开且界面数据与当前数据不同

                try
                {
                    _SATACOM.SetESATAType((ENUM_COMMON_ITEM_ENABLE)uiSATAModel.ItemESATAValue);
                    // CurrentInfo is updated only after the set call returns without throwing, so
                    // it keeps matching what was last written.
                    _CurrentInfo.ItemESATAValue = uiSATAModel.ItemESATAValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemESATAReboot
                        && !App.IsNeedRestart)//如果需要重启，设置重启标记
                    {
                        App.IsNeedRestart = true;
                    }
                    OutputEventLog("SATA", "eSATA", uiSATAModel.ItemESATAValue);
                }
                catch (Exception exception)
                {
                    // On failure the UI model is reset to the last good value. The error is queued
                    // in App.ExceptionList, the method returns false, and the next item is still
                    // tried.
                    uiSATAModel.ItemESATAValue = _CurrentInfo.ItemESATAValue;//恢复UI数据
                    if (bReturn)// 没有失败过，设置返回false
                    {
                        bReturn = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("SATA_eSATA_Label", exception));
                }
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemSATAInterfaceSupport
                && uiSATAModel.ItemSATAInterfaceValue != _CurrentInfo.ItemSATAInterfaceValue)
            {//子项开关打开且界面数据与当前数据不同

                try
                {
                    _SATACOM.SetSATAInterfaceSettingType((ENUM_SATA_TYPE)uiSATAModel.ItemSATAInterfaceValue);
                    _CurrentInfo.ItemSATAInterfaceValue = uiSATAModel.ItemSATAInterfaceValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemSATAInterfaceReboot
                        && !App.IsNeedRestart)//如果需要重启，设置重启标记
                    {
                        App.IsNeedRestart = true;
                    }
                    // Only the Performance value is logged as "Performance"; any other value is
                    // logged as "Battery life".
                    string InterfaceSatting = (int)ENUM_SATA_TYPE.SATA_INTERFACE_SETTING_Performance == uiSATAModel.ItemSATAInterfaceValue ? "Performance" : "Battery life";
                    OutputEventLog("SATA", "SATA Interface Setting", InterfaceSatting, uiSATAModel.ItemSATAInterfaceValue);
                }
                catch (Exception exception)
                {
                    uiSATAModel.ItemSATAInterfaceValue = _CurrentInfo.ItemSATAInterfaceValue;//恢复UI数据
                    if (bReturn)// 没有失败过，设置返回false
                    {
                        bReturn = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("SATA_Interface_Setting_Label", exception));
                }
            }

            LogHelper.WriteWithMethod("Return");
            // The result is true when every attempted write succeeded or nothing needed writing,
            // and false when at least one write failed.
            return bReturn;
        }
        #endregion
    }
}
