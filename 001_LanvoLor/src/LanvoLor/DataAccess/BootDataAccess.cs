/*
 * Loads the boot-related settings from the interface in App.MainFunctionCOM into two BootModel
 * snapshots, one for current values and one for defaults, and writes edited values back. ToGetData
 * fills both snapshots in one pass: it hides the whole tab in user mode, and otherwise asks
 * whether the tab is supported and then queries five items, each in its own try/catch so that a
 * failing item is only hidden. ToSaveData compares an edited BootModel with the current snapshot
 * item by item and calls a setter only for items that are shown and changed. On success it updates
 * the current snapshot and may raise App.IsNeedRestart; on failure it rolls the edited value back
 * and queues the exception in App.ExceptionList. ToSaveData reads _CurrentInfo directly, so it
 * expects ToGetData to have run, either directly or through CurrentInfo or DefaultInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EltaLin;
using LanvoLor.Model;
using LanvoLor.Base;
using System.Windows;
using System.Collections.ObjectModel;

namespace LanvoLor.DataAccess
{
    /// <summary>
    /// Single-instance access object that sits between the boot settings page model and the boot
    /// interface, holding the last loaded state.
    /// </summary>
    public class BootDataAccess : BaseAccess
    {
        /// <summary>
        /// Set once by ToGetData through an "as" cast, so it is null if the main object is not an
        /// IBoot; in that case the first query throws inside its try and the tab ends up hidden.
        /// </summary>
        private IBoot _BootCOM = null;
        /// <summary>
        /// Values as the interface last reported them, kept up to date by ToSaveData after each
        /// successful set; edits are compared against this snapshot to decide what to write.
        /// </summary>
        private BootModel _CurrentInfo = null;
        /// <summary>
        /// Default values from the same queries; support flags, reboot flags and tab fields are
        /// assigned together with the current snapshot, so both always carry the same values there.
        /// </summary>
        private BootModel _DefaultInfo = null;

        /// <summary>
        /// The first read loads data; because ToGetData fills both snapshots, reading either
        /// property loads both.
        /// </summary>
        public BootModel CurrentInfo
        {
            get
            {
                if (null == this._CurrentInfo)
                {
                    ToGetData();
                }
                return _CurrentInfo;
            }
        }

        public BootModel DefaultInfo
        {
            get
            {
                if (null == this._DefaultInfo)
                {
                    ToGetData();
                }
                return _DefaultInfo;
            }
        }

        private static BootDataAccess _instance = null;

        /// <summary>
        /// The first access creates the instance; every later access returns that same object.
        /// </summary>
        public static BootDataAccess Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BootDataAccess();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Private so that Instance is the only way to get an object; no data is loaded until
        /// ToGetData runs.
        /// </summary>
        private BootDataAccess()
        {
        }

        /// <summary>
        /// Both model objects are created only once, so references already handed out through
        /// CurrentInfo and DefaultInfo see refreshed values after a later call.
        /// </summary>
        public override void ToGetData()
        {
            ZenveLia.LogHelper.WriteWithMethod("Enter");
            if (null == this._CurrentInfo)
            {
                this._CurrentInfo = new BootModel();
            }
            if (null == this._DefaultInfo)
            {
                this._DefaultInfo = new BootModel();
            }
            if (null == this._BootCOM)
            {
                this._BootCOM = App.MainFunctionCOM as IBoot;
            }
            // In user mode the tab is hidden before any interface call is made, and item fields
            // keep whatever they already held.
            if (App.IsUserMode)
            {
                this._DefaultInfo.TabSupportType = this._CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                return;
            }
            else
            {
                {
                    // The ref argument needs a starting value; Hide is used, and the catch below
                    // also falls back to Hide if the query throws.
                    ENUM_COMMON_ITEM_SUPPORT enumDisplayTypes = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                    try
                    {
                        this._BootCOM.GetTabBootSupportType(ref enumDisplayTypes);
                        this._DefaultInfo.TabSupportType = this._CurrentInfo.TabSupportType = enumDisplayTypes;
                    }
                    catch
                    {
                        this._DefaultInfo.TabSupportType = this._CurrentInfo.TabSupportType
                            = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                    }
                }

                // A hidden tab stops the load here, so TabName, TabLaunchName and every item are
                // left untouched.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == this._CurrentInfo.TabSupportType)
                {
                    return;
                }
                this._DefaultInfo.TabName = this._CurrentInfo.TabName = LeftButtonName.Boot;
                this._DefaultInfo.TabLaunchName = this._CurrentInfo.TabLaunchName = "/Boot";

                #region ItemBootPriority
                // Both order arrays are preallocated with eight slots because the query fills them
                // through the ref struct.
                STRUCT_BOOT_PRIORITY_INFO iBootPriorityStruct = new STRUCT_BOOT_PRIORITY_INFO();
                iBootPriorityStruct.pCurrentBootPrioritySetting = new ENUM_BOOT_PRIORITY_TYPE[8];
                iBootPriorityStruct.pDefaultBootPrioritySetting = new ENUM_BOOT_PRIORITY_TYPE[8];
                try
                {
                    this._BootCOM.GetBootPriorityType(ref iBootPriorityStruct);
                    this._DefaultInfo.ItemBootPrioritySupport = this._CurrentInfo.ItemBootPrioritySupport = iBootPriorityStruct.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this._CurrentInfo.ItemBootPrioritySupport)
                    {
                        this._CurrentInfo.ItemBootPriorityList.Clear();
                        Application app = Application.Current;
                        int iCount = 0;
                        // The current order is read up to the first NoDevice entry, and Index
                        // counts from 1. For example, the entries HDD, USB, NoDevice give two rows
                        // with Index 1 and 2. Each display text comes from an application resource
                        // keyed by the enum name; a missing key makes FindResource throw, which
                        // lands in the catch below and hides the item.
                        foreach (ENUM_BOOT_PRIORITY_TYPE eBootPriorityType
                            in iBootPriorityStruct.pCurrentBootPrioritySetting)
                        {
                            if (ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_NoDevice == eBootPriorityType)
                            {
                                break;
                            }
                            else
                            {
                                iCount++;
                                this._CurrentInfo.ItemBootPriorityList.Add(new SettingModel()
                                {
                                    Index = iCount,
                                    Text = (string)app.FindResource(eBootPriorityType.ToString()),
                                    Value = (int)eBootPriorityType
                                });
                            }
                        }
                        // The default order is built the same way, with its own count restarting
                        // at 1.
                        this._DefaultInfo.ItemBootPriorityList.Clear();
                        iCount = 0;
                        foreach (ENUM_BOOT_PRIORITY_TYPE eBootPriorityType
                            in iBootPriorityStruct.pDefaultBootPrioritySetting)
                        {
                            if (ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_NoDevice == eBootPriorityType)
                            {
                                break;
                            }
                            else
                            {
                                iCount++;
                                this._DefaultInfo.ItemBootPriorityList.Add(new SettingModel()
                                {
                                    Index = iCount,
                                    Text = (string)app.FindResource(eBootPriorityType.ToString()),
                                    Value = (int)eBootPriorityType
                                });
                            }
                        }
                        // The reboot flag is stored only when the item is not hidden.
                        this._CurrentInfo.ItemBootPriorityReboot = this._DefaultInfo.ItemBootPriorityReboot
                            = (EnumTrueFalse)iBootPriorityStruct.bNeedReboot;
                    }
                }
                catch
                {
                    // Any failure, including a missing resource, hides the priority item in both
                    // snapshots, and the lists may be left partly filled.
                    this._DefaultInfo.ItemBootPrioritySupport = this._CurrentInfo.ItemBootPrioritySupport
                        = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
                #endregion ItemBootPriority
                #region ItemBootSpeed
                // One struct is reused for the four remaining queries; each Get call writes into
                // it through ref before its fields are read.
                STRUCT_COMMON_ITEM_INFOR iBootSpeedStruct = new STRUCT_COMMON_ITEM_INFOR();
                try
                {
                    this._BootCOM.GetBootSpeedType(ref iBootSpeedStruct);
                    this._DefaultInfo.ItemBootSpeedSupport = this._CurrentInfo.ItemBootSpeedSupport = iBootSpeedStruct.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this._CurrentInfo.ItemBootSpeedSupport)
                    {
                        this._CurrentInfo.ItemBootSpeedValue = (int)iBootSpeedStruct.CurrentSetting.BootSpeedType;
                        this._DefaultInfo.ItemBootSpeedValue = (int)iBootSpeedStruct.DefaultSetting.BootSpeedType;
                        this._CurrentInfo.ItemBootSpeedReboot = this._DefaultInfo.ItemBootSpeedReboot
                            = (EnumTrueFalse)iBootSpeedStruct.bNeedReboot;
                        this._CurrentInfo.ItemBootSpeedList.Clear();
                        this._DefaultInfo.ItemBootSpeedList.Clear();
                        // The same SettingModel objects are added to both the current and the
                        // default list, so the two lists share instances.
                        InitBootSpeedList(iBootSpeedStruct.iSupportTypes).ForEach((p) =>
                        {
                            this._CurrentInfo.ItemBootSpeedList.Add(p);
                            this._DefaultInfo.ItemBootSpeedList.Add(p);
                        });
                    }
                }
                catch
                {
                    this._DefaultInfo.ItemBootSpeedSupport = this._CurrentInfo.ItemBootSpeedSupport
                        = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
                #endregion ItemBootSpeed
                #region ItemPanelOpenPowerOn
                try
                {
                    // Panel-open uses the same struct layout as boot speed, but reads the
                    // BootPanleOpenPwrOnType field of each setting.
                    this._BootCOM.GetBootPanelOpenPowerOnType(ref iBootSpeedStruct);
                    this._DefaultInfo.ItemPanelOpenPowerOnSupport = this._CurrentInfo.ItemPanelOpenPowerOnSupport
                        = iBootSpeedStruct.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this._CurrentInfo.ItemPanelOpenPowerOnSupport)
                    {
                        this._CurrentInfo.ItemPanelOpenPowerOnValue = (int)iBootSpeedStruct.CurrentSetting.BootPanleOpenPwrOnType;
                        this._DefaultInfo.ItemPanelOpenPowerOnValue = (int)iBootSpeedStruct.DefaultSetting.BootPanleOpenPwrOnType;
                        this._CurrentInfo.ItemPanelOpenPowerOnReboot = this._DefaultInfo.ItemPanelOpenPowerOnReboot
                            = (EnumTrueFalse)iBootSpeedStruct.bNeedReboot;

                        // A second query overwrites the struct. Only its current
                        // BootPowerOnSupportType is kept, and only in the current snapshot. If
                        // this call throws, the whole item is hidden even though its values were
                        // already stored.
                        this._BootCOM.GetBootPanelOpenPowerOnSupportType(ref iBootSpeedStruct);
                        this._CurrentInfo.ItemPanelOpenPowerOnType = (uint)(int)iBootSpeedStruct.CurrentSetting.BootPowerOnSupportType;
                    }
                }
                catch
                {
                    this._DefaultInfo.ItemPanelOpenPowerOnSupport = this._CurrentInfo.ItemPanelOpenPowerOnSupport
                        = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
                #endregion ItemPanelOpenPowerOn

                #region ItemUSBMemoryBoot
                try
                {
                    this._BootCOM.GetBootUSBMemoryType(ref iBootSpeedStruct);
                    this._DefaultInfo.ItemUSBMemoryBootSupport = this._CurrentInfo.ItemUSBMemoryBootSupport
                        = iBootSpeedStruct.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this._CurrentInfo.ItemUSBMemoryBootSupport)
                    {
                        this._CurrentInfo.ItemUSBMemoryBootValue = (int)iBootSpeedStruct.CurrentSetting.BootUSBMemoryType;
                        this._DefaultInfo.ItemUSBMemoryBootValue = (int)iBootSpeedStruct.DefaultSetting.BootUSBMemoryType;
                        this._CurrentInfo.ItemUSBMemoryBootReboot = this._DefaultInfo.ItemUSBMemoryBootReboot
                            = (EnumTrueFalse)iBootSpeedStruct.bNeedReboot;
                        this._CurrentInfo.ItemUSBMemoryBootList.Clear();
                        this._DefaultInfo.ItemUSBMemoryBootList.Clear();
                        // The USB memory boot options are shared between both lists in the same
                        // way as the boot speed options.
                        InitUSBMemoryBootList(iBootSpeedStruct.iSupportTypes).ForEach((p) =>
                        {
                            this._CurrentInfo.ItemUSBMemoryBootList.Add(p);
                            this._DefaultInfo.ItemUSBMemoryBootList.Add(p);
                        });
                    }
                }
                catch
                {
                    this._DefaultInfo.ItemUSBMemoryBootSupport = this._CurrentInfo.ItemUSBMemoryBootSupport
                        = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
                #endregion ItemUSBMemoryBoot

                #region ItemPowerOnByAC
                try
                {
                    // Power on by AC has a value and a reboot flag but no option list.
                    this._BootCOM.GetBootPowerOnByACType(ref iBootSpeedStruct);
                    this._DefaultInfo.ItemBootPowerOnByACSupport = this._CurrentInfo.ItemBootPowerOnByACSupport
                        = iBootSpeedStruct.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this._CurrentInfo.ItemBootPowerOnByACSupport)
                    {
                        this._CurrentInfo.ItemBootPowerOnByACValue = (int)iBootSpeedStruct.CurrentSetting.BootPowerOnByACType;
                        this._DefaultInfo.ItemBootPowerOnByACValue = (int)iBootSpeedStruct.DefaultSetting.BootPowerOnByACType;
                        this._CurrentInfo.ItemBootPowerOnByACReboot = this._DefaultInfo.ItemBootPowerOnByACReboot
                             = (EnumTrueFalse)iBootSpeedStruct.bNeedReboot;
                    }
                }
                catch
                {
                    this._DefaultInfo.ItemBootPowerOnByACSupport = this._CurrentInfo.ItemBootPowerOnByACSupport
                        = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
                #endregion ItemPowerOnByAC

                // If all five items ended up hidden, the tab is hidden too, even though TabName
                // and TabLaunchName were already set.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == this._CurrentInfo.ItemBootPrioritySupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == this._CurrentInfo.ItemBootSpeedSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == this._CurrentInfo.ItemPanelOpenPowerOnSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == this._CurrentInfo.ItemUSBMemoryBootSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == this._CurrentInfo.ItemBootPowerOnByACSupport
                    )
                {
                    this._DefaultInfo.TabSupportType = this._CurrentInfo.TabSupportType
                        = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

                }
            }
            ZenveLia.LogHelper.WriteWithMethod("Return");
        }
        /// <summary>
        /// Returns false without writing when the argument is not a BootModel or the loaded tab is
        /// not exactly Support_Show.
        /// </summary>
        public override bool ToSaveData(BaseModel infoModel)
        {
            ZenveLia.LogHelper.WriteWithMethod("Enter");
            if (!(infoModel is BootModel) || ENUM_COMMON_ITEM_SUPPORT.Support_Show != this._CurrentInfo.TabSupportType)
            {
                return false;
            }

            BootModel bootModel = infoModel as BootModel;

            // Starts true and is cleared by any failed item. The items are independent, so a
            // failure does not stop the later items from being tried.
            bool retResult = true;
            {
                #region ItemBootPriority
                // Priority is written only when the item is shown and the Value order differs from
                // the current list; Text and Index are not compared.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == bootModel.ItemBootPrioritySupport
                    && !CheckListEquals(bootModel.ItemBootPriorityList, this._CurrentInfo.ItemBootPriorityList)
                    )
                {
                    try
                    {
                        string strMessageForLog = null;

                        // Every slot starts as NoDevice, so unused slots end the list the same way
                        // ToGetData reads it. Entries past the eighth are dropped by the break
                        // below.
                        ENUM_BOOT_PRIORITY_TYPE[] eNewBootPriority = new ENUM_BOOT_PRIORITY_TYPE[8];
                        for (int i = 0; i < eNewBootPriority.Length; i++)
                        {
                            eNewBootPriority[i] = ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_NoDevice;
                        }
                        for (int i = 0; i < bootModel.ItemBootPriorityList.Count; i++)
                        {
                            if (i < eNewBootPriority.Length)
                            {
                                eNewBootPriority[i] = (ENUM_BOOT_PRIORITY_TYPE)bootModel.ItemBootPriorityList.ElementAt(i).Value;
                                string strText = null;
                                // Builds a readable order for the event log. For example, HDD then
                                // USB gives "HDD/SSD -> USB". A value with no case gives null and
                                // adds nothing, except that a null first text leaves the message
                                // null so that the next text starts it.
                                switch (eNewBootPriority[i])
                                {
                                    case ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_FDD:
                                        strText = "FDD";
                                        break;
                                    case ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_HDDorSDD:
                                        strText = "HDD/SSD";
                                        break;
                                    case ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_ODD:
                                        strText = "ODD";
                                        break;
                                    case ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_LAN:
                                        strText = "LAN";
                                        break;
                                    case ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_USB_Memory:
                                        strText = "USB Memory";
                                        break;
                                    case ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_HDD2orSDD2:
                                        strText = "HDD2/SSD2";
                                        break;
                                    case ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_eSATA:
                                        strText = "eSATA";
                                        break;
                                    case ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_USB_ODD:
                                        strText = "USB ODD";
                                        break;
                                    case ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_SD:
                                        strText = "SD";
                                        break;
                                    case ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_USB:
                                        strText = "USB";
                                        break;
                                    case ENUM_BOOT_PRIORITY_TYPE.BOOT_Priority_HDD3orSDD3:
                                        strText = "HDD3/SSD3";
                                        break;
                                }
                                if (null == strMessageForLog)
                                {
                                    strMessageForLog = strText;
                                }
                                else if (null != strText)
                                {
                                    strMessageForLog += " -> " + strText;
                                }
                            }
                            else
                            {
                                break;
                            }
                        }

                        // The setter always receives the full eight-slot array, NoDevice padding
                        // included.
                        this._BootCOM.SetBootPriorityType(eNewBootPriority);
                        // The current list takes the same SettingModel instances as the edited
                        // list, so it becomes the new reference for later comparisons.
                        this._CurrentInfo.ItemBootPriorityList.Clear();
                        bootModel.ItemBootPriorityList.ToList().ForEach((p) =>
                        {
                            this._CurrentInfo.ItemBootPriorityList.Add(p);
                        });
                        // Only raises the app-wide restart flag; it never clears it, so one item
                        // that needs a reboot keeps the flag set.
                        if (EnumTrueFalse.Enum_True == this._CurrentInfo.ItemBootPriorityReboot
                            && false == App.IsNeedRestart)
                        {
                            App.IsNeedRestart = true;
                        }

                        // Priority has no single numeric value, so 0 is passed as the value.
                        OutputEventLog("Boot Options", "Boot Priority Options", strMessageForLog, 0);
                    }
                    catch (Exception ex)
                    {
                        // On failure the edited list is refilled from the current list, so the
                        // page shows what the interface still holds.
                        bootModel.ItemBootPriorityList.Clear();
                        this._CurrentInfo.ItemBootPriorityList.ToList().ForEach((p) =>
                        {
                            bootModel.ItemBootPriorityList.Add(p);
                        });
                        if (retResult)
                        {
                            retResult = false;
                        }
                        // The label key names the item in the queued exception; the caller reads
                        // App.ExceptionList after saving.
                        App.ExceptionList.Add(new SaveSettingsException("Boot_Priority_Label", ex));
                    }
                }
                #endregion ItemBootPriority
                #region ItemBootSpeed
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == bootModel.ItemBootSpeedSupport
                    && bootModel.ItemBootSpeedValue != this._CurrentInfo.ItemBootSpeedValue
                    )
                {
                    try
                    {
                        // Boot speed is written only when it is shown and its value differs from
                        // the current value.
                        this._BootCOM.SetBootSpeedType((ENUM_BOOT_SPEED_TYPE)bootModel.ItemBootSpeedValue);
                        this._CurrentInfo.ItemBootSpeedValue = bootModel.ItemBootSpeedValue;
                        if (EnumTrueFalse.Enum_True == this._CurrentInfo.ItemBootSpeedReboot
                            && false == App.IsNeedRestart)
                        {
                            App.IsNeedRestart = true;
                        }

                        // Any value other than Fast is logged as "Normal".
                        string strValue = (int)ENUM_BOOT_SPEED_TYPE.BOOT_Speed_Fast == bootModel.ItemBootSpeedValue
                            ? "Fast"
                            : "Normal";
                        OutputEventLog("Boot Options", "Boot Speed", strValue, bootModel.ItemBootSpeedValue);
                    }
                    catch (Exception ex)
                    {
                        // Rolls the edited value back to the last value that was written
                        // successfully.
                        bootModel.ItemBootSpeedValue = this._CurrentInfo.ItemBootSpeedValue;
                        if (retResult)
                        {
                            retResult = false;
                        }
                        App.ExceptionList.Add(new SaveSettingsException("Boot_Speed_Label", ex));
                    }
                }
                #endregion ItemBootSpeed
                #region ItemPanelOpenPowerOn
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == bootModel.ItemPanelOpenPowerOnSupport
                    && bootModel.ItemPanelOpenPowerOnValue != this._CurrentInfo.ItemPanelOpenPowerOnValue
                    )
                {
                    try
                    {
                        // The stored int is cast to the common enable enum; the same cast is used
                        // for power on by AC below.
                        this._BootCOM.SetBootPanelOpenPowerOnType((ENUM_COMMON_ITEM_ENABLE)bootModel.ItemPanelOpenPowerOnValue);
                        this._CurrentInfo.ItemPanelOpenPowerOnValue = bootModel.ItemPanelOpenPowerOnValue;
                        if (EnumTrueFalse.Enum_True == this._CurrentInfo.ItemPanelOpenPowerOnReboot
                            && false == App.IsNeedRestart)
                        {
                            App.IsNeedRestart = true;
                        }
                        // This log call uses the overload without a text argument, passing only
                        // the numeric value.
                        OutputEventLog("Boot Options", "Panel Open - Power On", bootModel.ItemPanelOpenPowerOnValue);
                    }
                    catch (Exception ex)
                    {
                        bootModel.ItemPanelOpenPowerOnValue = this._CurrentInfo.ItemPanelOpenPowerOnValue;
                        if (retResult)
                        {
                            retResult = false;
                        }
                        App.ExceptionList.Add(new SaveSettingsException("Boot_Panel_Open_Label", ex));
                    }
                }
                #endregion ItemPanelOpenPowerOn
                #region ItemUSBMemoryBoot
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == bootModel.ItemUSBMemoryBootSupport
                    && bootModel.ItemUSBMemoryBootValue != this._CurrentInfo.ItemUSBMemoryBootValue
                    )
                {
                    try
                    {
                        this._BootCOM.SetBootUSBMemoryType((ENUM_BOOT_USB_HDD_TYPE)bootModel.ItemUSBMemoryBootValue);
                        this._CurrentInfo.ItemUSBMemoryBootValue = bootModel.ItemUSBMemoryBootValue;
                        if (EnumTrueFalse.Enum_True == this._CurrentInfo.ItemUSBMemoryBootReboot
                            && false == App.IsNeedRestart)
                        {
                            App.IsNeedRestart = true;
                        }
                        // Any value other than the HDD type is logged as "FDD Type".
                        string strValue = (int)ENUM_BOOT_USB_HDD_TYPE.BOOT_USB_HDD == bootModel.ItemUSBMemoryBootValue
                            ? "HDD Type"
                            : "FDD Type";
                        OutputEventLog("Boot Options", "USB Memory Boot Mode", strValue, bootModel.ItemUSBMemoryBootValue);
                    }
                    catch (Exception ex)
                    {
                        // Rolls back so the edited model matches the current snapshot after the
                        // failed write.
                        bootModel.ItemUSBMemoryBootValue = this._CurrentInfo.ItemUSBMemoryBootValue;
                        if (retResult)
                        {
                            retResult = false;
                        }
                        App.ExceptionList.Add(new SaveSettingsException("Boot_USB_Memory_Label", ex));
                    }
                }
                #endregion ItemUSBMemoryBoot
                #region ItemPowerOnByAC
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == bootModel.ItemBootPowerOnByACSupport
                    && bootModel.ItemBootPowerOnByACValue != this._CurrentInfo.ItemBootPowerOnByACValue
                    )
                {
                    try
                    {
                        // Written only when the item is shown and its value changed; like the
                        // others, a failure here does not undo items saved earlier in this call.
                        this._BootCOM.SetBootPowerOnByACType((ENUM_COMMON_ITEM_ENABLE)bootModel.ItemBootPowerOnByACValue);
                        this._CurrentInfo.ItemBootPowerOnByACValue = bootModel.ItemBootPowerOnByACValue;
                        if (EnumTrueFalse.Enum_True == this._CurrentInfo.ItemBootPowerOnByACReboot
                            && false == App.IsNeedRestart)
                        {
                            App.IsNeedRestart = true;
                        }
                        OutputEventLog("Boot Options", "Power On By AC", bootModel.ItemBootPowerOnByACValue);
                    }
                    catch (Exception ex)
                    {
                        bootModel.ItemBootPowerOnByACValue = this._CurrentInfo.ItemBootPowerOnByACValue;
                        if (retResult)
                        {
                            retResult = false;
                        }
                        App.ExceptionList.Add(new SaveSettingsException("Boot_Power_On_By_AC_Label", ex));
                    }
                }
                #endregion ItemPowerOnByAC
            }
            ZenveLia.LogHelper.WriteWithMethod("Return");
            return retResult;
        }

        /// <summary>
        /// Turns the supported-types bit mask into options: bit value 1 adds Fast and bit value 2
        /// adds Normal, in that order. For example, a mask of 3 gives Fast then Normal, and 0 gives
        /// an empty list. Index is not set.
        /// </summary>
        private List<SettingModel> InitBootSpeedList(int iSupportTypes)
        {
            List<SettingModel> lstBootSpeedList = new List<SettingModel>();
            Application app = Application.Current;
            if (0 != (iSupportTypes & 1))
            {
                lstBootSpeedList.Add(new SettingModel()
                {
                    Text = (string)app.FindResource(ENUM_BOOT_SPEED_TYPE.BOOT_Speed_Fast.ToString()),
                    Value = (int)ENUM_BOOT_SPEED_TYPE.BOOT_Speed_Fast
                });
            }
            if (0 != (iSupportTypes & 2))
            {
                lstBootSpeedList.Add(new SettingModel()
                {
                    Text = (string)app.FindResource(ENUM_BOOT_SPEED_TYPE.BOOT_Speed_Normal.ToString()),
                    Value = (int)ENUM_BOOT_SPEED_TYPE.BOOT_Speed_Normal
                });
            }
            return lstBootSpeedList;
        }
        /// <summary>
        /// Bit value 2 adds the FDD type first and bit value 1 adds the HDD type second, so the
        /// order is the reverse of the bit order. For example, a mask of 1 gives only the HDD
        /// entry.
        /// </summary>
        private List<SettingModel> InitUSBMemoryBootList(int iSupportTypes)
        {
            List<SettingModel> lstUSBMemoryBootList = new List<SettingModel>();
            Application app = Application.Current;
            if (0 != (iSupportTypes & 2))
            {
                lstUSBMemoryBootList.Add(new SettingModel()
                {
                    Text = (string)app.FindResource(ENUM_BOOT_USB_HDD_TYPE.BOOT_USB_FDD.ToString()),
                    Value = (int)ENUM_BOOT_USB_HDD_TYPE.BOOT_USB_FDD
                });
            }
            if (0 != (iSupportTypes & 1))
            {
                lstUSBMemoryBootList.Add(new SettingModel()
                {
                    Text = (string)app.FindResource(ENUM_BOOT_USB_HDD_TYPE.BOOT_USB_HDD.ToString()),
                    Value = (int)ENUM_BOOT_USB_HDD_TYPE.BOOT_USB_HDD
                });
            }
            return lstUSBMemoryBootList;
        }

        /// <summary>
        /// Compares two lists by position using only Value. The same reference counts as equal, and
        /// different counts as unequal. For example, values 2,5 against 5,2 are unequal because the
        /// order differs.
        /// </summary>
        public bool CheckListEquals(ObservableCollection<SettingModel> first, ObservableCollection<SettingModel> second)
        {
            bool isEquals = true;
            if (first == second)
                return true;
            if (first.Count != second.Count)
                return false;
            for (int i = 0; i < first.Count; i++)
            {
                if (first.ElementAt(i).Value != second.ElementAt(i).Value)
                {
                    isEquals = false;
                    break;
                }
            }
            return isEquals;
        }

    }
}
