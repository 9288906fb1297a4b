/*
 * Loads the power-on display choice through the IDisplay interface taken from App.MainFunctionCOM
 * into a current and a default DisplayModel, and writes a changed choice back. The interface value
 * packs a marker bit, Display_External_Selected, and, when that bit is set, an external port in
 * the remaining bits. Loading splits it into ItemPowerOnDisplayValue and
 * ItemPowerOnDisplayValueExternal, and saving joins them again. A single lazily created instance
 * serves all callers, its properties run ToGetData on first read, and ToSaveData compares against
 * the cached current model, so a load must precede a save. InitPowerList and InitPowerListExternal
 * build the main and port option lists from one support mask.
 */
using System;
using System.Collections.Generic;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.Model;
using System.Windows;
using ZenveLia;

namespace LanvoLor.DataAccess
{
    public class DisplayDataAccess:BaseAccess
    {
        /// <summary>
        /// Set by casting App.MainFunctionCOM on the first ToGetData. If the cast fails the field
        /// stays null, and the first call on it throws inside a try, which hides the tab.
        /// </summary>
        private IDisplay _DisplayCOM;
        private DisplayModel _CurrentInfo;
        /// <summary>
        /// Loads on demand. ToGetData creates both models before any early return, so this is
        /// non-null after the call even when the tab is hidden.
        /// </summary>
        public DisplayModel CurrentInfo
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

        private DisplayModel _DefaultInfo;
        /// <summary>
        /// Shares the same load, so reading either property first fills both models.
        /// </summary>
        public DisplayModel DefaultInfo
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

        private static DisplayDataAccess _instance;
        /// <summary>
        /// Created on first access. The private constructor makes this the only way to get an
        /// instance.
        /// </summary>
        public static DisplayDataAccess Instance
        {
            get 
            {
                if (_instance == null)
                {
                    _instance = new DisplayDataAccess();
                }
                return DisplayDataAccess._instance;
            }
        }
        
        private DisplayDataAccess() 
        { 

        }

        /// <summary>
        /// Can be called again to refresh, because models and interface are reused. A hidden tab
        /// returns before TabName and the item fields are written, so those keep earlier values.
        /// </summary>
        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");
            if (null == _CurrentInfo)
            {
                _CurrentInfo = new DisplayModel();
            }
            if (null == _DefaultInfo)
            {
                _DefaultInfo = new DisplayModel();
            }
            if (null == _DisplayCOM)
            {
                _DisplayCOM = App.MainFunctionCOM as IDisplay;
            }

            #region Power-on Display
            ENUM_COMMON_ITEM_SUPPORT _TabTypeSupport;

            // In user mode the interface is not queried and the tab is hidden.
            if (App.IsUserMode)
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType =
                    ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            else
            {
                // A ref argument must be assigned first. Starting from hidden means a call that
                // does not change it keeps the tab hidden.
                _TabTypeSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

                try
                {
                    _DisplayCOM.GetTabDisplaySupportType(ref _TabTypeSupport);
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

                _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.Display;

                STRUCT_COMMON_ITEM_INFOR _STRUCT_TYPE_INFOR_PwrOnDisp = new STRUCT_COMMON_ITEM_INFOR();
                try
                {
                    // CurrentSetting fills _CurrentInfo and DefaultSetting fills _DefaultInfo.
                    // Support, the reboot flag and both option lists are shared. Any exception
                    // here, including a missing resource key in either list builder, hides the
                    // item.
                    _DisplayCOM.GetDisplayPowerOnType(ref _STRUCT_TYPE_INFOR_PwrOnDisp);

                    _DefaultInfo.ItemPowerOnDisplaySupport = _CurrentInfo.ItemPowerOnDisplaySupport =
                        _STRUCT_TYPE_INFOR_PwrOnDisp.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemPowerOnDisplaySupport)
                    {
                        // When the marker bit is set, the main value becomes the marker itself and
                        // the port is the raw value with that bit cleared. For example,
                        // Display_External_Selected | Display_HDMI yields the marker and
                        // Display_HDMI, provided the two share no bits.
                        if ((_STRUCT_TYPE_INFOR_PwrOnDisp.CurrentSetting.DisplayPowerOnType & ENUM_DISPLAY_POWERON_TYPE.Display_External_Selected) != 0)
                        {
                            _CurrentInfo.ItemPowerOnDisplayValue = (int)ENUM_DISPLAY_POWERON_TYPE.Display_External_Selected;
                            _CurrentInfo.ItemPowerOnDisplayValueExternal = (int)_STRUCT_TYPE_INFOR_PwrOnDisp.CurrentSetting.DisplayPowerOnType & ~(int)ENUM_DISPLAY_POWERON_TYPE.Display_External_Selected;
                        }
                        else
                        {
                            // Without the marker, the raw value is stored as it is.
                            // ItemPowerOnDisplayValueExternal is not written here, so it keeps
                            // whatever it held before.
                            _CurrentInfo.ItemPowerOnDisplayValue = (int)(_STRUCT_TYPE_INFOR_PwrOnDisp.CurrentSetting.DisplayPowerOnType);
                        }

                        // The default side is split by the same rule from DefaultSetting.
                        if ((_STRUCT_TYPE_INFOR_PwrOnDisp.DefaultSetting.DisplayPowerOnType & ENUM_DISPLAY_POWERON_TYPE.Display_External_Selected) != 0)
                        {
                            _DefaultInfo.ItemPowerOnDisplayValue = (int)ENUM_DISPLAY_POWERON_TYPE.Display_External_Selected;
                            _DefaultInfo.ItemPowerOnDisplayValueExternal = (int)_STRUCT_TYPE_INFOR_PwrOnDisp.DefaultSetting.DisplayPowerOnType & ~(int)ENUM_DISPLAY_POWERON_TYPE.Display_External_Selected;
                        }
                        else
                        {
                            _DefaultInfo.ItemPowerOnDisplayValue = (int)(_STRUCT_TYPE_INFOR_PwrOnDisp.DefaultSetting.DisplayPowerOnType);
                        }

                        _CurrentInfo.ItemPowerOnDisplayReboot = _DefaultInfo.ItemPowerOnDisplayReboot =
                            (EnumTrueFalse)_STRUCT_TYPE_INFOR_PwrOnDisp.bNeedReboot;

                        // Lists are cleared before the refill so a repeated load does not
                        // duplicate entries. The current and default lists hold the same
                        // SettingModel objects.
                        _CurrentInfo.ItemPowerOnDisplayList.Clear();
                        _DefaultInfo.ItemPowerOnDisplayList.Clear();
                        List<SettingModel> _list = InitPowerList(_STRUCT_TYPE_INFOR_PwrOnDisp.iSupportTypes);
                        _list.ForEach(p => { _CurrentInfo.ItemPowerOnDisplayList.Add(p); _DefaultInfo.ItemPowerOnDisplayList.Add(p); });

                        _CurrentInfo.ItemPowerOnDisplayListExternal.Clear();
                        _DefaultInfo.ItemPowerOnDisplayListExternal.Clear();
                        // Gets the same mask as the main list. It yields entries only when the
                        // mask also carries the marker bit.
                        List<SettingModel> _listExternal = InitPowerListExternal(_STRUCT_TYPE_INFOR_PwrOnDisp.iSupportTypes);
                        _listExternal.ForEach(p => { _CurrentInfo.ItemPowerOnDisplayListExternal.Add(p); _DefaultInfo.ItemPowerOnDisplayListExternal.Add(p); });
                    }
                }
                catch
                {
                    _DefaultInfo.ItemPowerOnDisplaySupport = _CurrentInfo.ItemPowerOnDisplaySupport =
                        ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                // This is the tab's only item, so hiding the item hides the tab.
                if (_CurrentInfo.ItemPowerOnDisplaySupport == ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType =
                        ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                LogHelper.WriteWithMethod("Return");
            }
            #endregion
        }
        /// <summary>
        /// Returns false without writing when the model is not a DisplayModel or the cached tab
        /// support is anything but Support_Show. Otherwise it returns true unless the write throws.
        /// It reads _CurrentInfo directly, so ToGetData must have run first.
        /// </summary>
        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");
            if (!(infoModel is DisplayModel) || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }
            bool _Result = true;
            DisplayModel _CurrentSettings = infoModel as DisplayModel;

            #region 1.Power-on Display
            // A difference in either value triggers a write. So changing only the port while the
            // main choice is not the marker still sends the unchanged main value and caches the
            // new port.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemPowerOnDisplaySupport &&
               (_CurrentSettings.ItemPowerOnDisplayValue != _CurrentInfo.ItemPowerOnDisplayValue ||
               _CurrentSettings.ItemPowerOnDisplayValueExternal != _CurrentInfo.ItemPowerOnDisplayValueExternal))
            {
                try
                {
                    ENUM_DISPLAY_POWERON_TYPE _CurrentValue = ENUM_DISPLAY_POWERON_TYPE.Display_Default;
                    // 32 is the same marker set while loading. In that case the firmware receives
                    // the external port value with the Display_External_Selected bit, as loading
                    // reads it.
                    if ((int)ENUM_DISPLAY_POWERON_TYPE.Display_External_Selected == _CurrentSettings.ItemPowerOnDisplayValue)
                    {
                        // For an external choice, _CurrentValue holds the port. This branch logs
                        // an extra line naming External Display Device with the port number before
                        // the switch below logs the port name.
                        _CurrentValue = (ENUM_DISPLAY_POWERON_TYPE)
                        _CurrentSettings.ItemPowerOnDisplayValueExternal;
                        OutputEventLog("Display", "Power On Display", "External Display Device", _CurrentSettings.ItemPowerOnDisplayValueExternal);
                    }
                    else
                    {
                        _CurrentValue = (ENUM_DISPLAY_POWERON_TYPE)
                        _CurrentSettings.ItemPowerOnDisplayValue;
                    }
                    // OR-ing the marker back onto the port reverses the split done in ToGetData.
                    // The marker with Display_DisplayPort as port sends Display_DisplayPort |
                    // Display_External_Selected, while a non-external choice is sent unchanged.
                    _DisplayCOM.SetDisplayPowerOnType((int)ENUM_DISPLAY_POWERON_TYPE.Display_External_Selected == _CurrentSettings.ItemPowerOnDisplayValue ?
                        _CurrentValue | ENUM_DISPLAY_POWERON_TYPE.Display_External_Selected : _CurrentValue);
                    // The cache is updated only after the interface call returns. A throwing call
                    // leaves the cache at the old values, and the next save compares against them
                    // again.
                    _CurrentInfo.ItemPowerOnDisplayValue = _CurrentSettings.ItemPowerOnDisplayValue;
                    _CurrentInfo.ItemPowerOnDisplayValueExternal = _CurrentSettings.ItemPowerOnDisplayValueExternal;
                    // The restart flag is only ever raised here, never cleared.
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemPowerOnDisplayReboot && false == App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }

                    string _Value = null;

                    // The switch is on the chosen value, the port for an external choice. A value
                    // that matches no case leaves _Value null when it is logged.
                    switch (_CurrentValue)
                    {
                        case ENUM_DISPLAY_POWERON_TYPE.Display_Auto_Selected:
                            _Value = "Auto-Selected";
                            break;
                        case ENUM_DISPLAY_POWERON_TYPE.Display_LCD_RGB:
                            _Value = "LCD RGB";
                            break;
                        case ENUM_DISPLAY_POWERON_TYPE.Display_LCD_Only:
                            _Value = "System LCD Only";
                            break;
                        case ENUM_DISPLAY_POWERON_TYPE.Display_PC_External:
                            _Value = "External Monitor (System Built-in)";
                            break;
                        case ENUM_DISPLAY_POWERON_TYPE.Display_Dock_External:
                            _Value = "External Monitor (Dock/Cradle)";
                            break;
                        case ENUM_DISPLAY_POWERON_TYPE.Display_External_Selected:
                            _Value = "External Display Device";
                            break;
                        case ENUM_DISPLAY_POWERON_TYPE.Diaplay_DVI:
                            _Value = "DVI";
                            break;
                        case ENUM_DISPLAY_POWERON_TYPE.Display_HDMI:
                            _Value = "HDMI";
                            break;
                        case ENUM_DISPLAY_POWERON_TYPE.Display_DisplayPort:
                            _Value = "DisplayPort";
                            break;
                        case ENUM_DISPLAY_POWERON_TYPE.Diaplay_RGB:
                            _Value = "RGB";
                            break;
                        case ENUM_DISPLAY_POWERON_TYPE.Display_Dock_External_No_Cradle:
                            _Value = "External Monitor (Dock)";
                            break;
                    }

                    // The logged number is the main value, so an external choice logs the marker
                    // here, not the port.
                    OutputEventLog("Display", "Power On Display", _Value, _CurrentSettings.ItemPowerOnDisplayValue);
                }
                catch (Exception ex)
                {
                    // Both values on the caller's model are reset to the last applied pair and the
                    // result becomes false. The error is queued in App.ExceptionList instead of
                    // being rethrown.
                    _CurrentSettings.ItemPowerOnDisplayValue = _CurrentInfo.ItemPowerOnDisplayValue;
                    _CurrentSettings.ItemPowerOnDisplayValueExternal = _CurrentInfo.ItemPowerOnDisplayValueExternal;
                    if (_Result)
                    {
                        _Result = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("Display_Power_On_Label", ex));
                }
            }
            #endregion

            LogHelper.WriteWithMethod("Return");
            return _Result;
        }

        /// <summary>
        /// Each main choice is tested as a bit of iSupportTypes and added in a fixed order: Auto,
        /// LCD only, LCD RGB, PC external, dock, dock without cradle, then the external marker.
        /// Text is looked up from application resources keyed by the member name, and a mask with
        /// none of these bits gives an empty list.
        /// </summary>
        private List<SettingModel> InitPowerList(int iSupportTypes)
        {
            List<SettingModel> _list = new List<SettingModel>();
            Application _CurrentApp = Application.Current;
            if (0 != ((int)ENUM_DISPLAY_POWERON_TYPE.Display_Auto_Selected & iSupportTypes))
            {
                _list.Add(new SettingModel()
                {
                    Text = (string)_CurrentApp.FindResource(ENUM_DISPLAY_POWERON_TYPE.Display_Auto_Selected.ToString()),
                    Value = (int)ENUM_DISPLAY_POWERON_TYPE.Display_Auto_Selected
                });
            }
            if (0 != ((int)ENUM_DISPLAY_POWERON_TYPE.Display_LCD_Only & iSupportTypes))
            {
                _list.Add(new SettingModel()
                {
                    Text = (string)_CurrentApp.FindResource(ENUM_DISPLAY_POWERON_TYPE.Display_LCD_Only.ToString()),
                    Value = (int)ENUM_DISPLAY_POWERON_TYPE.Display_LCD_Only
                });
            }
            if (0 != ((int)ENUM_DISPLAY_POWERON_TYPE.Display_LCD_RGB & iSupportTypes))
            {
                _list.Add(new SettingModel()
                {
                    Text = (string)_CurrentApp.FindResource(ENUM_DISPLAY_POWERON_TYPE.Display_LCD_RGB.ToString()),
                    Value = (int)ENUM_DISPLAY_POWERON_TYPE.Display_LCD_RGB
                });
            }
            if (0 != ((int)ENUM_DISPLAY_POWERON_TYPE.Display_PC_External & iSupportTypes))
            {
                _list.Add(new SettingModel()
                {
                    Text = (string)_CurrentApp.FindResource(ENUM_DISPLAY_POWERON_TYPE.Display_PC_External.ToString()),
                    Value = (int)ENUM_DISPLAY_POWERON_TYPE.Display_PC_External
                });
            }
            if (0 != ((int)ENUM_DISPLAY_POWERON_TYPE.Display_Dock_External & iSupportTypes))
            {
                _list.Add(new SettingModel()
                {
                    Text = (string)_CurrentApp.FindResource(ENUM_DISPLAY_POWERON_TYPE.Display_Dock_External.ToString()),
                    Value = (int)ENUM_DISPLAY_POWERON_TYPE.Display_Dock_External
                });
            }
            if (0 != ((int)ENUM_DISPLAY_POWERON_TYPE.Display_Dock_External_No_Cradle & iSupportTypes))
            {
                _list.Add(new SettingModel()
                {
                    Text = (string)_CurrentApp.FindResource(ENUM_DISPLAY_POWERON_TYPE.Display_Dock_External_No_Cradle.ToString()),
                    Value = (int)ENUM_DISPLAY_POWERON_TYPE.Display_Dock_External_No_Cradle
                });
            }
            // The marker itself is offered as a main choice. Its port options come from
            // InitPowerListExternal.
            if (0 != ((int)ENUM_DISPLAY_POWERON_TYPE.Display_External_Selected & iSupportTypes))
            {
                _list.Add(new SettingModel()
                {
                    Text = (string)_CurrentApp.FindResource(ENUM_DISPLAY_POWERON_TYPE.Display_External_Selected.ToString()),
                    Value = (int)ENUM_DISPLAY_POWERON_TYPE.Display_External_Selected
                });
            }
            return _list;
        }
        /// <summary>
        /// Returns an empty list unless the mask carries the marker bit. Otherwise it adds each
        /// port whose bit is set, in the order RGB, DisplayPort, HDMI, DVI, with text from
        /// resources keyed by the member name.
        /// </summary>
        private List<SettingModel> InitPowerListExternal(int iSupportTypes)
        {
            List<SettingModel> _list = new List<SettingModel>();
            Application _CurrentApp = Application.Current;

            if (0 != ((int)ENUM_DISPLAY_POWERON_TYPE.Display_External_Selected & iSupportTypes))
            {
                if (0 != ((int)ENUM_DISPLAY_POWERON_TYPE.Diaplay_RGB & iSupportTypes))
                {
                    _list.Add(new SettingModel()
                    {
                        Text = (string)_CurrentApp.FindResource(ENUM_DISPLAY_POWERON_TYPE.Diaplay_RGB.ToString()),
                        Value = (int)ENUM_DISPLAY_POWERON_TYPE.Diaplay_RGB
                    });
                }
                if (0 != ((int)ENUM_DISPLAY_POWERON_TYPE.Display_DisplayPort & iSupportTypes))
                {
                    _list.Add(new SettingModel()
                    {
                        Text = (string)_CurrentApp.FindResource(ENUM_DISPLAY_POWERON_TYPE.Display_DisplayPort.ToString()),
                        Value = (int)ENUM_DISPLAY_POWERON_TYPE.Display_DisplayPort
                    });
                }
                if (0 != ((int)ENUM_DISPLAY_POWERON_TYPE.Display_HDMI & iSupportTypes))
                {
                    _list.Add(new SettingModel()
                    {
                        Text = (string)_CurrentApp.FindResource(ENUM_DISPLAY_POWERON_TYPE.Display_HDMI.ToString()),
                        Value = (int)ENUM_DISPLAY_POWERON_TYPE.Display_HDMI
                    });
                }
                if (0 != ((int)ENUM_DISPLAY_POWERON_TYPE.Diaplay_DVI & iSupportTypes))
                {
                    _list.Add(new SettingModel()
                    {
                        Text = (string)_CurrentApp.FindResource(ENUM_DISPLAY_POWERON_TYPE.Diaplay_DVI.ToString()),
                        Value = (int)ENUM_DISPLAY_POWERON_TYPE.Diaplay_DVI
                    });
                }
            }

            return _list;
        }
    }
}
