/*
 * Reads the button-related settings from a COM object into two ButtonSettingModel caches, one for
 * the values in effect and one for default values, and writes changed values back. ToGetData fills
 * both caches in a fixed order. It reads the tab's support type first, then the three single-value
 * items, then the SOLVIMEX button list copied out of unmanaged memory, and last hides the whole
 * tab if every item ended up hidden. ToSaveData compares a caller's edited model with the current
 * cache, writes only items that are shown and changed, and updates the cache after each successful
 * write. The class is a lazily created singleton, and its COM object and both caches are shared by
 * all calls.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

using EltaLin;
using LanvoLor.Base;
using LanvoLor.Model;
using ZenveLia;

namespace LanvoLor.DataAccess
{
    /// <summary>
    /// 显示信息
    /// </summary>
    public class ButtonSettingAccess : BaseAccess
    {
        /// <summary>
        /// Fetched from App.MainFunctionCOM on the first ToGetData call and reused afterwards.
        /// ToSaveData and LaunchHotkeySetting use it without fetching it, so they rely on ToGetData
        /// having run first.
        /// </summary>
        private IButtonSetting _ButtonSettingCOM;
        /// <summary>
        /// Cache of the values in effect. ToSaveData compares the caller's model against it and
        /// updates it after each successful write.
        /// </summary>
        private ButtonSettingModel _CurrentInfo;
        /// <summary>
        /// The first read triggers a full ToGetData while the cache is still null. After that the
        /// same object is returned, and it is not refreshed until ToGetData is called again.
        /// </summary>
        public ButtonSettingModel CurrentInfo
        {
            get
            {
                if (null == _CurrentInfo)
                {
                    ToGetData();
                }
                return _CurrentInfo;
            }
        }

        /// <summary>
        /// Cache of default values, created and filled by the same ToGetData pass as _CurrentInfo.
        /// </summary>
        private ButtonSettingModel _DefaultInfo;
        /// <summary>
        /// As with CurrentInfo, the first read runs ToGetData, which builds both caches, so reading
        /// either property first also prepares the other.
        /// </summary>
        public ButtonSettingModel DefaultInfo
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
        #region 构造

        /// <summary>
        /// Single shared instance, created on first access through Instance. The private
        /// constructor keeps other code from creating more.
        /// </summary>
        private static ButtonSettingAccess _instance;
        public static ButtonSettingAccess Instance
        {
            get
            {
                if (null == _instance)
                {
                    _instance = new ButtonSettingAccess();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Does no COM work; all loading waits for the first ToGetData call.
        /// </summary>
        private ButtonSettingAccess()
        {
        }
        #endregion
        /// <summary>
        /// 获取设定值
        /// </summary>
        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");

            // Both caches must exist before any CurrentInfo or DefaultInfo property read further
            // down. Otherwise those getters would see a null field and call ToGetData again from
            // inside itself.
            if (null == _CurrentInfo)
            {
                _CurrentInfo = new ButtonSettingModel();
            }
            if (null == _DefaultInfo)
            {
                _DefaultInfo = new ButtonSettingModel();
            }

            //获取COMobject
            if (null == _ButtonSettingCOM)
            {
                // If the main COM object does not implement IButtonSetting, the cast gives null.
                // The first call below then throws, and its catch hides the tab.
                _ButtonSettingCOM = App.MainFunctionCOM as IButtonSetting;
            }

            // Starts as Support_Hide, so the tab stays hidden unless the COM call overwrites the
            // value.
            ENUM_COMMON_ITEM_SUPPORT enabled = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            try
            {
                _ButtonSettingCOM.GetTabButtonSettingSupportType(ref enabled);
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = enabled;
            }
            catch
            {
                // Any failure while reading the tab support type hides the tab, and the method
                // then returns at the next check.
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            //此项目需要显示
            if (_CurrentInfo.TabSupportType == ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                // With the tab hidden, no item is queried. The item fields keep whatever the
                // models already held from their creation or from an earlier call.
                return;
            }

            //项目名称获取
            _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.ButtonSetting;

            //User 鉴定
            if (App.IsUserMode)
            {
                // In user mode the three single-value items are hidden without asking the COM
                // object. The SOLVIMEX section below is still queried.
                DefaultInfo.ItemFunctionButtonEnableSupport = CurrentInfo.ItemFunctionButtonEnableSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                DefaultInfo.ItemFunctionButtonBeepSupport = CurrentInfo.ItemFunctionButtonBeepSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                DefaultInfo.ItemPowerButtonLampSupport = CurrentInfo.ItemPowerButtonLampSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            else
            {
                // One struct is reused for all three queries. Each query has its own try, so a
                // failure hides only that item and the next query still runs.
                STRUCT_COMMON_ITEM_INFOR struCommonItemInfo = new STRUCT_COMMON_ITEM_INFOR();
                try
                {
                    _ButtonSettingCOM.GetFunctionButtonEnableType(ref struCommonItemInfo);
                    DefaultInfo.ItemFunctionButtonEnableSupport = CurrentInfo.ItemFunctionButtonEnableSupport = struCommonItemInfo.IsSupport;
                    // Values and the reboot flag are copied only for items that are not hidden.
                    // The current cache takes CurrentSetting, the default cache takes
                    // DefaultSetting, and both share one reboot flag.
                    if (CurrentInfo.ItemFunctionButtonEnableSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                    {
                        CurrentInfo.ItemFunctionButtonEnableValue = (int)struCommonItemInfo.CurrentSetting.FunctionButtonEnableType;
                        DefaultInfo.ItemFunctionButtonEnableValue = (int)struCommonItemInfo.DefaultSetting.FunctionButtonEnableType;
                        DefaultInfo.ItemFunctionButtonEnableReboot = CurrentInfo.ItemFunctionButtonEnableReboot = (EnumTrueFalse)struCommonItemInfo.bNeedReboot;
                    }
                }
                catch
                {
                    DefaultInfo.ItemFunctionButtonEnableSupport = CurrentInfo.ItemFunctionButtonEnableSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                try
                {
                    _ButtonSettingCOM.GetFunctionButtonBeepType(ref struCommonItemInfo);
                    DefaultInfo.ItemFunctionButtonBeepSupport = CurrentInfo.ItemFunctionButtonBeepSupport = struCommonItemInfo.IsSupport;
                    if (CurrentInfo.ItemFunctionButtonBeepSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                    {
                        CurrentInfo.ItemFunctionButtonBeepValue = (int)struCommonItemInfo.CurrentSetting.FunctionButtonBeepType;
                        DefaultInfo.ItemFunctionButtonBeepValue = (int)struCommonItemInfo.DefaultSetting.FunctionButtonBeepType;
                        DefaultInfo.ItemFunctionButtonBeepReboot = CurrentInfo.ItemFunctionButtonBeepReboot = (EnumTrueFalse)struCommonItemInfo.bNeedReboot;
                    }
                }
                catch
                {
                    DefaultInfo.ItemFunctionButtonBeepSupport = CurrentInfo.ItemFunctionButtonBeepSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                try
                {
                    _ButtonSettingCOM.GetPowerButtonLampType(ref struCommonItemInfo);
                    // Same pattern as the two items above. ToSaveData later mirrors this item's
                    // value into AdvancedDataAccess.
                    DefaultInfo.ItemPowerButtonLampSupport = CurrentInfo.ItemPowerButtonLampSupport = struCommonItemInfo.IsSupport;
                    if (CurrentInfo.ItemPowerButtonLampSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                    {
                        CurrentInfo.ItemPowerButtonLampValue = (int)struCommonItemInfo.CurrentSetting.PowerButtonLampModeType;
                        DefaultInfo.ItemPowerButtonLampValue = (int)struCommonItemInfo.DefaultSetting.PowerButtonLampModeType;
                        DefaultInfo.ItemPowerButtonLampReboot = CurrentInfo.ItemPowerButtonLampReboot = (EnumTrueFalse)struCommonItemInfo.bNeedReboot;
                    }
                }
                catch
                {
                    DefaultInfo.ItemPowerButtonLampSupport = CurrentInfo.ItemPowerButtonLampSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
            }

            //Solvimex Button
            enabled = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            // The summary call reports the support type, the number of buttons, the number of
            // selectable default applications and a reboot flag. The two counts size the buffers
            // and arrays used below.
            int nSolvimexButtonCount = 0;
            int nDefaultAppCount = 0;
            int nNeedReboot = 0;
            try
            {
                _ButtonSettingCOM.GetSOLVIMEXButtonSummaryInfo(ref enabled, ref nSolvimexButtonCount, ref nDefaultAppCount, ref nNeedReboot);
                DefaultInfo.ItemSOLVIMEXButtonSupport = CurrentInfo.ItemSOLVIMEXButtonSupport = enabled;
                // The counts decide visibility. With 0 buttons, both the button list and the
                // default function choice are hidden. With buttons but 0 applications, only the
                // choice is hidden. Otherwise the choice is shown. For example, 4 buttons and 3
                // applications show the choice, and each button later gets a list of 1 + 3 = 4
                // entries.
                if (nSolvimexButtonCount == 0)
                {
                    CurrentInfo.ItemSOLVIMEXButtonSupport = DefaultInfo.ItemSOLVIMEXButtonSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                    CurrentInfo.ItemDefaultFunctionSupport = DefaultInfo.ItemDefaultFunctionSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
                else if (nDefaultAppCount == 0)
                {
                    CurrentInfo.ItemDefaultFunctionSupport = DefaultInfo.ItemDefaultFunctionSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
                else
                {
                    CurrentInfo.ItemDefaultFunctionSupport = DefaultInfo.ItemDefaultFunctionSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
                }

                // A failure while reading or building the list is caught by the inner catch. It
                // hides the button list and the default function choice, just as the outer catch
                // does when the summary call fails.
                if (CurrentInfo.ItemSOLVIMEXButtonSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    try
                    {
                        // The COM fills a caller-owned block holding nSolvimexButtonCount structs
                        // back to back. Both blocks must be at least count times the struct size,
                        // or the COM writes past them.
                        IntPtr ptrButtonDataList = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(STRUCT_FUNCTION_BUTTON_INFO)) * nSolvimexButtonCount);
                        IntPtr ptrButtonDefaultAppList = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(STRUCT_FUNCTION_BUTTON_INFO)) * nSolvimexButtonCount);
                        // Left null when the default function choice is hidden, so the COM object
                        // gets no application array then. Otherwise it is sized to
                        // nDefaultAppCount.
                        ENUM_FUNCTION_BUTTON_DEFAULT_APP[] enumDefaultAppTotlaList = null;
                        if (CurrentInfo.ItemDefaultFunctionSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Show)
                        {
                            enumDefaultAppTotlaList = new ENUM_FUNCTION_BUTTON_DEFAULT_APP[nDefaultAppCount];
                        }
                        // Managed copies are needed because both unmanaged blocks are freed right
                        // after reading, before the models are built.
                        STRUCT_FUNCTION_BUTTON_INFO[] struButtonDataList = new STRUCT_FUNCTION_BUTTON_INFO[nSolvimexButtonCount];
                        STRUCT_FUNCTION_BUTTON_INFO[] struAppDataList = new STRUCT_FUNCTION_BUTTON_INFO[nSolvimexButtonCount];
                        try
                        {
                            _ButtonSettingCOM.GetSOLVIMEXButtonType(ptrButtonDataList, nSolvimexButtonCount, enumDefaultAppTotlaList, ptrButtonDefaultAppList);
                            // Element i lies i struct sizes past the block start. With struct size
                            // S and 3 buttons, the reads come from offsets 0, S and 2S. The second
                            // block holds each button's default-value version at the same offsets.
                            for (int i = 0; i < nSolvimexButtonCount; i++)
                            {
                                IntPtr ptrButtonTemp = new IntPtr(ptrButtonDataList.ToInt64() + Marshal.SizeOf(typeof(STRUCT_FUNCTION_BUTTON_INFO)) * i);
                                struButtonDataList[i] = (STRUCT_FUNCTION_BUTTON_INFO)Marshal.PtrToStructure(ptrButtonTemp, typeof(STRUCT_FUNCTION_BUTTON_INFO));

                                IntPtr ptrDefaultAppTemp = new IntPtr(ptrButtonDefaultAppList.ToInt64() + Marshal.SizeOf(typeof(STRUCT_FUNCTION_BUTTON_INFO)) * i);
                                struAppDataList[i] = (STRUCT_FUNCTION_BUTTON_INFO)Marshal.PtrToStructure(ptrDefaultAppTemp, typeof(STRUCT_FUNCTION_BUTTON_INFO));
                            }
                        }
                        finally
                        {
                            // The blocks are freed only after every element has been read out with
                            // PtrToStructure, and also when the COM call or a read throws.
                            Marshal.FreeHGlobal(ptrButtonDataList);
                            Marshal.FreeHGlobal(ptrButtonDefaultAppList);
                        }

                        // The old entries are cleared so that a repeated ToGetData rebuilds the
                        // lists instead of appending to them.
                        _CurrentInfo.ItemSOLVIMEXButtonList.Clear();
                        _DefaultInfo.ItemSOLVIMEXButtonList.Clear();

                        // Button and application captions come from the WPF application resources,
                        // keyed by the enum member name. FindResource throws when a key is
                        // missing, which reaches the catch and hides the whole button section.
                        System.Windows.Application appTemp = System.Windows.Application.Current;
                        for (int i = 0; i < struButtonDataList.Length; i++)
                        {
                            SOLVIMEXButtonModel buttonData = new SOLVIMEXButtonModel();
                            //文字 資料
                            if (ENUM_FUNCTION_BUTTON_TYPE.Function_Button_WPresentation == struButtonDataList[i].ButtonName)
                            {
                                // Function_Button_WPresentation uses the Presentation caption.
                                buttonData.Text = (string)appTemp.FindResource(ENUM_FUNCTION_BUTTON_TYPE.Function_Button_Presentation.ToString());
                            }
                            else
                            {
                                buttonData.Text = (string)appTemp.FindResource(struButtonDataList[i].ButtonName.ToString());
                            }


                            // Value holds the button's enum number; ToSaveData casts it back to
                            // ENUM_FUNCTION_BUTTON_TYPE when writing.
                            buttonData.Value = (int)struButtonDataList[i].ButtonName;
                            
                            buttonData.DefaultFunctionList.Clear();
                            if (CurrentInfo.ItemDefaultFunctionSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Show)
                            {
                                // Entry 0 is the button's own function, shown with the button's
                                // caption and the Default_App_Default value. The selectable
                                // applications follow in the order the COM object returned them.
                                buttonData.DefaultFunctionList.Add(new SettingModel { Text = buttonData.Text, Value = (int)ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Default });
                                
                                for (int j = 0; j < enumDefaultAppTotlaList.Length; j++)
                                {
                                    buttonData.DefaultFunctionList.Add(new SettingModel { Text = (string)appTemp.FindResource(enumDefaultAppTotlaList[j].ToString()), Value = (int)enumDefaultAppTotlaList[j] });
                                }

                                // A button that cannot take a default application gets a disabled
                                // list. Its entry 0 takes the Default_App_Not_Support value, so it
                                // matches the selected value assigned just below.
                                if (struButtonDataList[i].ButtonDefaultApp == ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Not_Support)
                                {
                                    buttonData.DefaultFunctionListEnableValue = false;
                                    buttonData.DefaultFunctionList[0].Value = (int)ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Not_Support;
                                }
                                else
                                {
                                    buttonData.DefaultFunctionListEnableValue = true;
                                }

                                // The selected value is the button's current default application,
                                // which is Default_App_Not_Support for a disabled list.
                                buttonData.DefaultFunctionListValue = (int)(struButtonDataList[i].ButtonDefaultApp);
                            }
                            // Null or blank strings from the COM object are stored as
                            // string.Empty, so the cached strings are never null when ToSaveData
                            // calls Equals on the caller's strings with them.
                            buttonData.SOLVIMEXButtonDescription = string.IsNullOrWhiteSpace(struButtonDataList[i].strButtonDescription) ? string.Empty : struButtonDataList[i].strButtonDescription;
                            buttonData.SOLVIMEXButtonTargetPath = string.IsNullOrWhiteSpace(struButtonDataList[i].strButtonTargetPath) ? string.Empty : struButtonDataList[i].strButtonTargetPath;
                            buttonData.SOLVIMEXButtonOption = string.IsNullOrWhiteSpace(struButtonDataList[i].strButtonOption) ? string.Empty : struButtonDataList[i].strButtonOption;

                            _CurrentInfo.ItemSOLVIMEXButtonList.Add(buttonData);

                            // The default entry starts as a clone of the current one, sharing its
                            // captions and list of choices. It then takes its selection and
                            // strings from the default-value block.
                            SOLVIMEXButtonModel defaultButtonData = (SOLVIMEXButtonModel)(buttonData.Clone());
                            defaultButtonData.DefaultFunctionListValue = (int)struAppDataList[i].ButtonDefaultApp;
                            defaultButtonData.SOLVIMEXButtonDescription = string.IsNullOrWhiteSpace(struAppDataList[i].strButtonDescription) ? string.Empty : struAppDataList[i].strButtonDescription;
                            defaultButtonData.SOLVIMEXButtonTargetPath = string.IsNullOrWhiteSpace(struAppDataList[i].strButtonTargetPath) ? string.Empty : struAppDataList[i].strButtonTargetPath;
                            defaultButtonData.SOLVIMEXButtonOption = string.IsNullOrWhiteSpace(struAppDataList[i].strButtonOption) ? string.Empty : struAppDataList[i].strButtonOption;
                            _DefaultInfo.ItemSOLVIMEXButtonList.Add(defaultButtonData);
                        }

                        // The list selection starts at the first button. This line runs only after
                        // the loop has added one entry per button with a nonzero count, so element
                        // 0 exists.
                        _CurrentInfo.ItemSOLVIMEXButtonListValue = _DefaultInfo.ItemSOLVIMEXButtonListValue = _CurrentInfo.ItemSOLVIMEXButtonList.ElementAt(0).Value;
                        // One reboot flag from the summary call covers every SOLVIMEX button.
                        DefaultInfo.ItemSOLVIMEXButtonReboot = CurrentInfo.ItemSOLVIMEXButtonReboot = (EnumTrueFalse)nNeedReboot;
                    }
                    catch
                    {
                        DefaultInfo.ItemSOLVIMEXButtonSupport = CurrentInfo.ItemSOLVIMEXButtonSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                        DefaultInfo.ItemDefaultFunctionSupport = CurrentInfo.ItemDefaultFunctionSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                    }
                }
            }
            catch
            {
                DefaultInfo.ItemSOLVIMEXButtonSupport = CurrentInfo.ItemSOLVIMEXButtonSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                DefaultInfo.ItemDefaultFunctionSupport = CurrentInfo.ItemDefaultFunctionSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            // The tab is hidden when all four items end up hidden, even if the COM object reported
            // the tab as supported. The default function choice is not part of this check.
            if (CurrentInfo.ItemFunctionButtonEnableSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Hide &&
                CurrentInfo.ItemFunctionButtonBeepSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Hide &&
                CurrentInfo.ItemPowerButtonLampSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Hide &&
                CurrentInfo.ItemSOLVIMEXButtonSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                DefaultInfo.TabSupportType = CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            LogHelper.WriteWithMethod("Return");
        }

        /// <summary>
        /// 保存设定值
        /// </summary>
        /// <returns>true:保存ok; false:保存失败</returns>
        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");

            // Saving needs a ButtonSettingModel and a tab in the Support_Show state. The
            // _CurrentInfo field is read directly here, so ToGetData must have run before.
            if (!(infoModel is ButtonSettingModel) || _CurrentInfo.TabSupportType != ENUM_COMMON_ITEM_SUPPORT.Support_Show)
            {
                return false;
            }

            // Starts true and turns false on the first failed write. Each item has its own try, so
            // later items are still attempted after a failure.
            bool blRet = true;
            ButtonSettingModel buttonSettingModel = infoModel as ButtonSettingModel;

            /****************** function button enabled *******************/
            if (_CurrentInfo.ItemFunctionButtonEnableSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Show)
            {
                // Only a value that differs from the cache is written, so saving an unchanged
                // model makes no COM call for this item. On success the cache takes the new value,
                // a restart is flagged if the item needs a reboot, and the change is logged.
                if (buttonSettingModel.ItemFunctionButtonEnableValue != _CurrentInfo.ItemFunctionButtonEnableValue)
                {
                    try
                    {
                        // The int that ToGetData read from FunctionButtonEnableType is passed back
                        // cast to ENUM_COMMON_ITEM_ENABLE.
                        _ButtonSettingCOM.SetFunctionButtonEnableType((ENUM_COMMON_ITEM_ENABLE)buttonSettingModel.ItemFunctionButtonEnableValue);
                        _CurrentInfo.ItemFunctionButtonEnableValue = buttonSettingModel.ItemFunctionButtonEnableValue;

                        if (_CurrentInfo.ItemFunctionButtonEnableReboot == EnumTrueFalse.Enum_True)
                        {
                            if (!App.IsNeedRestart)
                            {
                                // This method only ever sets App.IsNeedRestart to true and never
                                // clears it, so one item needing a reboot keeps the flag on for
                                // the rest of the save.
                                App.IsNeedRestart = true;
                            }
                        }
                        OutputEventLog("Button Setting", "Function Button", buttonSettingModel.ItemFunctionButtonEnableValue);
                    }
                    catch (Exception ex)
                    {
                        // On failure, the caller's model is set back to the cached value so it
                        // matches the value still in effect. The error is queued in
                        // App.ExceptionList under this item's label key.
                        buttonSettingModel.ItemFunctionButtonEnableValue = _CurrentInfo.ItemFunctionButtonEnableValue;
                        if (blRet)
                        {
                            blRet = false;
                        }

                        App.ExceptionList.Add(new SaveSettingsException("Button_Function_Enable_Label", ex));
                    }
                }
            }

            /****************** function button beep *******************/
            if (_CurrentInfo.ItemFunctionButtonBeepSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Show)
            {
                // Same compare, write, update and restart flow as the function button item above.
                if (buttonSettingModel.ItemFunctionButtonBeepValue != _CurrentInfo.ItemFunctionButtonBeepValue)
                {
                    try
                    {
                        _ButtonSettingCOM.SetFunctionButtonBeepType((ENUM_COMMON_ITEM_ENABLE)buttonSettingModel.ItemFunctionButtonBeepValue);
                        _CurrentInfo.ItemFunctionButtonBeepValue = buttonSettingModel.ItemFunctionButtonBeepValue;

                        if (_CurrentInfo.ItemFunctionButtonBeepReboot == EnumTrueFalse.Enum_True)
                        {
                            if (!App.IsNeedRestart)
                            {
                                App.IsNeedRestart = true;
                            }
                        }
                        OutputEventLog("Button Setting", "Function Button Sound Notification", buttonSettingModel.ItemFunctionButtonBeepValue);
                    }
                    catch (Exception ex)
                    {
                        buttonSettingModel.ItemFunctionButtonBeepValue = _CurrentInfo.ItemFunctionButtonBeepValue;
                        if (blRet)
                        {
                            blRet = false;
                        }
                        App.ExceptionList.Add(new SaveSettingsException("Button_Function_Beep_Label", ex));
                    }
                }
            }

            /****************** power button lamp *******************/
            if (_CurrentInfo.ItemPowerButtonLampSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Show)
            {
                if (buttonSettingModel.ItemPowerButtonLampValue != _CurrentInfo.ItemPowerButtonLampValue)
                {
                    try
                    {
                        _ButtonSettingCOM.SetPowerButtonLampType((ENUM_COMMON_ITEM_ENABLE)buttonSettingModel.ItemPowerButtonLampValue);
                        _CurrentInfo.ItemPowerButtonLampValue = buttonSettingModel.ItemPowerButtonLampValue;
                        //used to sync the powerbuttonlamp value for eco utility
                        AdvancedDataAccess.Instance.CurrentInfo.ItemPowerButtonLampValue = buttonSettingModel.ItemPowerButtonLampValue;

                        if (_CurrentInfo.ItemPowerButtonLampReboot == EnumTrueFalse.Enum_True)
                        {
                            if (!App.IsNeedRestart)
                            {
                                App.IsNeedRestart = true;
                            }
                        }
                        OutputEventLog("Button Setting", "Power Button Lamp", buttonSettingModel.ItemPowerButtonLampValue);
                    }
                    catch (Exception ex)
                    {
                        // Same rollback as the other items. The AdvancedDataAccess copy is left
                        // unchanged because it is updated only after a successful write.
                        buttonSettingModel.ItemPowerButtonLampValue = _CurrentInfo.ItemPowerButtonLampValue;
                        if (blRet)
                        {
                            blRet = false;
                        }
                        App.ExceptionList.Add(new SaveSettingsException("Button_Power_Lamp_Label", ex));
                    }
                }
            }

            /****************** solvimex button *******************/
            if (_CurrentInfo.ItemSOLVIMEXButtonSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Show)
            {
                // Buttons are matched by index, so the caller's list must have the same order and
                // length as the cached list built by ToGetData.
                var itemList = buttonSettingModel.ItemSOLVIMEXButtonList;
                for (int i = 0; i < itemList.Count; i++)
                {
                    // Because && binds tighter than ||, a changed default application counts only
                    // when the default function choice is shown. A changed description, target
                    // path or option triggers a write in every case. For example, with the choice
                    // hidden and only the target path edited, the button is still written.
                    if (_CurrentInfo.ItemDefaultFunctionSupport == ENUM_COMMON_ITEM_SUPPORT.Support_Show &&
                        itemList.ElementAt(i).DefaultFunctionListValue != (_CurrentInfo.ItemSOLVIMEXButtonList.ElementAt(i).DefaultFunctionListValue) ||
                        !itemList.ElementAt(i).SOLVIMEXButtonDescription.Equals(_CurrentInfo.ItemSOLVIMEXButtonList.ElementAt(i).SOLVIMEXButtonDescription) ||
                        !itemList.ElementAt(i).SOLVIMEXButtonTargetPath.Equals(_CurrentInfo.ItemSOLVIMEXButtonList.ElementAt(i).SOLVIMEXButtonTargetPath) ||
                        !itemList.ElementAt(i).SOLVIMEXButtonOption.Equals(_CurrentInfo.ItemSOLVIMEXButtonList.ElementAt(i).SOLVIMEXButtonOption))
                    {
                        // bSetDefault is 0 for every write here, and null or blank strings are
                        // sent as string.Empty.
                        STRUCT_FUNCTION_BUTTON_INFO solvimexButtonProperty = new STRUCT_FUNCTION_BUTTON_INFO();
                        solvimexButtonProperty.bSetDefault = 0;
                        solvimexButtonProperty.ButtonName = (ENUM_FUNCTION_BUTTON_TYPE)(itemList.ElementAt(i).Value);
                        solvimexButtonProperty.ButtonDefaultApp = (ENUM_FUNCTION_BUTTON_DEFAULT_APP)itemList.ElementAt(i).DefaultFunctionListValue;
                        solvimexButtonProperty.strButtonDescription = string.IsNullOrWhiteSpace(itemList.ElementAt(i).SOLVIMEXButtonDescription) ? string.Empty : itemList.ElementAt(i).SOLVIMEXButtonDescription;
                        solvimexButtonProperty.strButtonTargetPath = string.IsNullOrWhiteSpace(itemList.ElementAt(i).SOLVIMEXButtonTargetPath) ? string.Empty : itemList.ElementAt(i).SOLVIMEXButtonTargetPath;
                        solvimexButtonProperty.strButtonOption = string.IsNullOrWhiteSpace(itemList.ElementAt(i).SOLVIMEXButtonOption) ? string.Empty : itemList.ElementAt(i).SOLVIMEXButtonOption;

                        try
                        {
                            _ButtonSettingCOM.SetSOLVIMEXButtonType(ref solvimexButtonProperty);
                            // The cache takes a clone rather than the caller's object, so later
                            // edits to the caller's model do not reach the cache before the next
                            // save.
                            _CurrentInfo.ItemSOLVIMEXButtonList[i] = (SOLVIMEXButtonModel)itemList.ElementAt(i).Clone();
                            if (_CurrentInfo.ItemSOLVIMEXButtonReboot == EnumTrueFalse.Enum_True)
                            {
                                if (!App.IsNeedRestart)
                                {
                                    App.IsNeedRestart = true;
                                }
                            }

                            string strButtonName;
                            // These English names are used only for the event log.
                            // Function_Button_WPresentation is logged as Presentation, matching
                            // its caption, and unlisted values are logged as Unknown.
                            switch (solvimexButtonProperty.ButtonName)
                            {
                                case ENUM_FUNCTION_BUTTON_TYPE.Function_Button_CD_DVD:
                                    strButtonName = "CD DVD";
                                    break;
                                case ENUM_FUNCTION_BUTTON_TYPE.Function_Button_Camera:
                                    strButtonName = "Camera";
                                    break;
                                case ENUM_FUNCTION_BUTTON_TYPE.Function_Button_Internet:
                                    strButtonName = "Internet";
                                    break;
                                case ENUM_FUNCTION_BUTTON_TYPE.Function_Button_Brightness_Up:
                                    strButtonName = "Brightness Up";
                                    break;
                                case ENUM_FUNCTION_BUTTON_TYPE.Function_Button_Brightness_Down:
                                    strButtonName = "Brightness Down";
                                    break;
                                case ENUM_FUNCTION_BUTTON_TYPE.Function_Button_ECO:
                                    strButtonName = "eco";
                                    break;
                                case ENUM_FUNCTION_BUTTON_TYPE.Function_Button_Mute:
                                    strButtonName = "Mute";
                                    break;
                                case ENUM_FUNCTION_BUTTON_TYPE.Function_Button_Presentation:
                                    strButtonName = "Presentation";
                                    break;
                                case ENUM_FUNCTION_BUTTON_TYPE.Function_Button_Wireless:
                                    strButtonName = "Wireless";
                                    break;
                                case ENUM_FUNCTION_BUTTON_TYPE.Function_Button_Play_Pause:
                                    strButtonName = "Play / Pause";
                                    break;
                                case ENUM_FUNCTION_BUTTON_TYPE.Function_Button_Illumination:
                                    strButtonName = "Illumination";
                                    break;
                                case ENUM_FUNCTION_BUTTON_TYPE.Function_Button_Programmable:
                                    strButtonName = "Programmable";
                                    break;
                                case ENUM_FUNCTION_BUTTON_TYPE.Function_Button_MediaPlayer:
                                    strButtonName = "Media Player";
                                    break;
                                case ENUM_FUNCTION_BUTTON_TYPE.Function_Button_3D:
                                    strButtonName = "3D";
                                    break;
                                case ENUM_FUNCTION_BUTTON_TYPE.Function_Button_WPresentation:
                                    strButtonName = "Presentation";
                                    break;

                                default:
                                    strButtonName = "Unknown";
                                    break;
                            }

                            string strDefaultAppName;
                            // Applications not listed here, including Default_App_Default and
                            // Default_App_Not_Support, are logged as Default.
                            switch (solvimexButtonProperty.ButtonDefaultApp)
                            {
                                case ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Display_Output:
                                    strDefaultAppName = "Display Output";
                                    break;
                                case ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Wireless_Display:
                                    strDefaultAppName = "Wireless Display";
                                    break;
                                case ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Bulletin_Board:
                                    strDefaultAppName = "Bulletin Board";
                                    break;
                                case ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Eco_Utility:
                                    strDefaultAppName = "eco Utility";
                                    break;
                                case ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Assist:
                                    strDefaultAppName = "Desktop Assist";
                                    break;
                                case ENUM_FUNCTION_BUTTON_DEFAULT_APP.Default_App_Web_Camera:
                                    strDefaultAppName = "Web Camera";
                                    break;
                                default:
                                    strDefaultAppName = "Default";
                                    break;
                            }

                            // Each written button adds five log entries: button name, default
                            // application, description, target path and option.
                            OutputEventLog("Button Setting", "Button Support", strButtonName, 0);
                            OutputEventLog("Button Setting", "Button Support", strDefaultAppName, 0);
                            OutputEventLog("Button Setting", "Button Support", solvimexButtonProperty.strButtonDescription, 0);
                            OutputEventLog("Button Setting", "Button Support", solvimexButtonProperty.strButtonTargetPath, 0);
                            OutputEventLog("Button Setting", "Button Support", solvimexButtonProperty.strButtonOption, 0);
                        }
                        catch (Exception ex)
                        {
                            // On failure, the caller's entry is replaced by a clone of the cached
                            // one. This undoes the edit for that button only.
                            itemList[i] = (SOLVIMEXButtonModel)_CurrentInfo.ItemSOLVIMEXButtonList.ElementAt(i).Clone();
                            if (blRet)
                            {
                                blRet = false;
                            }
                            App.ExceptionList.Add(new SaveSettingsException("Button_SOLVIMEX_Button_Label", ex));
                        }
                    }
                }
            }

            LogHelper.WriteWithMethod("Return");
            // True when every attempted write succeeded, including the case where nothing needed
            // writing.
            return blRet;
        }

        /// <summary>
        /// Launches the hotkey tool only while the SOLVIMEX button item is shown, reading the
        /// _CurrentInfo field directly. Any COM error is ignored and nothing is reported to the
        /// caller.
        /// </summary>
        public void LaunchHotkeySetting()
        {
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemSOLVIMEXButtonSupport)
            {
                try
                {
                    _ButtonSettingCOM.LaunchHotkeySetting();
                }
                catch
                {
                }
            }
        }
    }
}
