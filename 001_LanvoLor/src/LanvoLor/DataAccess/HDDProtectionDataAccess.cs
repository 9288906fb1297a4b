/*
 * Reads the HDD protection settings through a COM interface taken from App.MainFunctionCOM into
 * two models, one for current values and one for default values, and writes changed values back
 * through the same interface. ToGetData fills both models one item at a time, with each item in
 * its own try block, so a failing call hides only that item. It hides the whole tab when the tab
 * query says so or when all eight setting items end up hidden. ToSaveData compares a caller's
 * model with the current model and writes only items that are shown and changed, then updates the
 * current model and the restart flag. ToSaveData, Lanuch3DViewer and IsHDDServiceAbnormal read
 * _CurrentInfo or _HDDProtectionCOM, so ToGetData must have run first, either directly or through
 * CurrentInfo or DefaultInfo.
 */
using System;

using ZenveLia;
using LanvoLor.Base;
using EltaLin;
using LanvoLor.Model;

namespace LanvoLor.DataAccess
{
    /// <summary>
    /// Singleton data access for the HDD protection tab. It keeps the COM reference and both models
    /// for the life of the process, so every page that uses Instance sees the same cached state.
    /// </summary>
    public class HDDProtectionDataAccess : BaseAccess
    {

        #region Attribute

        /// <summary>
        /// Set on the first ToGetData call and kept afterwards. The "as" cast leaves it null when
        /// the COM object does not implement IHDDProtection. In that case the tab query in
        /// ToGetData throws, the catch hides the tab, and the method returns early.
        /// </summary>
        private IHDDProtection _HDDProtectionCOM = null;
        /// <summary>
        /// Mirrors the values last read from, or successfully written to, the device. ToSaveData
        /// compares incoming values against this model and updates it only after a setter call
        /// succeeds.
        /// </summary>
        private HDDProtectionModel _CurrentInfo = null;
        /// <summary>
        /// Holds the DefaultSetting values reported by each getter. Its support and reboot fields
        /// are always assigned together with the same fields in _CurrentInfo, so the two models
        /// differ only in their value fields.
        /// </summary>
        private HDDProtectionModel _DefaultInfo = null;
        /// <summary>
        /// Created on the first read of Instance. Later reads return the same object.
        /// </summary>
        private static HDDProtectionDataAccess _instance = null;

        #endregion

        #region getter || setter
        /// <summary>
        /// Get Current Information
        /// </summary>
        public HDDProtectionModel CurrentInfo
        {
            // Loads data only when the model is null. Once ToGetData has created the models, later
            // reads return the cached object and do not query the COM interface again.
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
        /// Get Default Information
        /// </summary>
        public HDDProtectionModel DefaultInfo
        {
            // Shares the lazy load with CurrentInfo. Whichever property is read first triggers one
            // ToGetData call, and that call fills both models.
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
        /// Get singleton instance
        /// </summary>
        public static HDDProtectionDataAccess Instance
        {
            // Lazily creates the single instance. The constructor is private, so this property is
            // the only way to obtain the object.
            get
            {
                if (_instance == null)
                {
                    _instance = new HDDProtectionDataAccess();
                }
                return _instance;
            }
        }

        #endregion

        #region Constructor

        private HDDProtectionDataAccess()
        {
        }

        #endregion

        #region Method
        /// <summary>
        /// Get HDD Protection
        /// </summary>
        public override void ToGetData()
        {
            // A model is created only when its field is null. A repeated call therefore overwrites
            // fields in the existing objects, and callers that hold references to those objects
            // see the new values.
            LogHelper.WriteWithMethod("Enter");
            if (null == _CurrentInfo)
            {
                _CurrentInfo = new HDDProtectionModel();
            }
            if (null == _DefaultInfo)
            {
                _DefaultInfo = new HDDProtectionModel();
            }
            if (null == _HDDProtectionCOM)
            {
                _HDDProtectionCOM = App.MainFunctionCOM as IHDDProtection;
            }

            #region Access to Common Control
            //TAB Support
            ENUM_COMMON_ITEM_SUPPORT support = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            // One struct is reused for every item query and passed by ref, so each getter
            // overwrites it. When a getter throws, the value fields may still hold data from an
            // earlier item, and the catch blocks therefore touch only the support field.
            STRUCT_COMMON_ITEM_INFOR commonControlInfo = new STRUCT_COMMON_ITEM_INFOR();
            try
            {
                // A failure of this query, including a null COM reference, falls into the catch
                // and hides the whole tab.
                _HDDProtectionCOM.GetTabHDDProtectionSupportType(ref support);
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = support;
            }
            catch
            {
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            // A hidden tab stops the load here. All item support fields keep the model's initial
            // values, and the "Return" log line is not written.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
                return;
            }
            else
            {
                _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.HDDProtection;
                _CurrentInfo.TabLaunchName = _DefaultInfo.TabLaunchName = "/HddProtection";

                #region HDD Protection

                //HDD Protection
                //HDD Protection Message
                //Display Icon
                try
                {
                    // Each item follows the same pattern. The support value is copied to both
                    // models, and the value fields are read only when the item is not hidden: the
                    // current value comes from CurrentSetting and the default value from
                    // DefaultSetting.
                    _HDDProtectionCOM.GetHDDProtectionEnableType(ref commonControlInfo);
                    _CurrentInfo.ItemHDDProtectionSupport = _DefaultInfo.ItemHDDProtectionSupport = commonControlInfo.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemHDDProtectionSupport)
                    {
                        _CurrentInfo.ItemHDDProtectionValue = (int)commonControlInfo.CurrentSetting.HDDProtectionEnableType;
                        _DefaultInfo.ItemHDDProtectionValue = (int)commonControlInfo.DefaultSetting.HDDProtectionEnableType;

                        // The device's reboot flag is stored as EnumTrueFalse. ToSaveData sets
                        // App.IsNeedRestart when this flag is Enum_True and the item is
                        // successfully changed.
                        _CurrentInfo.ItemHDDProtectionReboot = _DefaultInfo.ItemHDDProtectionReboot = (EnumTrueFalse)commonControlInfo.bNeedReboot;
                    }
                }
                catch
                {
                    // An exception hides only this item. The queries for the remaining items still
                    // run.
                    _CurrentInfo.ItemHDDProtectionSupport = _DefaultInfo.ItemHDDProtectionSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                try
                {
                    _HDDProtectionCOM.GetHDDProtectionMessageType(ref commonControlInfo);
                    _CurrentInfo.ItemHDDProtectionMessageSupport = _DefaultInfo.ItemHDDProtectionMessageSupport = commonControlInfo.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemHDDProtectionMessageSupport)
                    {
                        _CurrentInfo.ItemHDDProtectionMessageValue = (int)commonControlInfo.CurrentSetting.HDDProtectionMessageType;
                        _DefaultInfo.ItemHDDProtectionMessageValue = (int)commonControlInfo.DefaultSetting.HDDProtectionMessageType;

                        _CurrentInfo.ItemHDDProtectionMessageReboot = _DefaultInfo.ItemHDDProtectionMessageReboot = (EnumTrueFalse)commonControlInfo.bNeedReboot;
                    }
                }
                catch
                {
                    _CurrentInfo.ItemHDDProtectionMessageSupport = _DefaultInfo.ItemHDDProtectionMessageSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                try
                {
                    _HDDProtectionCOM.GetHDDProtectionDisplayIconType(ref commonControlInfo);
                    _CurrentInfo.ItemDisplayIconSupport = _DefaultInfo.ItemDisplayIconSupport = commonControlInfo.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemDisplayIconSupport)
                    {
                        _CurrentInfo.ItemDisplayIconValue = (int)commonControlInfo.CurrentSetting.HDDProtectionDisplayIconType;
                        _DefaultInfo.ItemDisplayIconValue = (int)commonControlInfo.DefaultSetting.HDDProtectionDisplayIconType;

                        _CurrentInfo.ItemDisplayIconReboot = _DefaultInfo.ItemDisplayIconReboot = (EnumTrueFalse)commonControlInfo.bNeedReboot;
                    }
                }
                catch
                {
                    _CurrentInfo.ItemDisplayIconSupport = _DefaultInfo.ItemDisplayIconSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                #endregion

                #region Detection Level Changes

                //Detection Level Changes
                //Battery Level
                //AC Adaptor Level
                //Tablet PC Level
                try
                {
                    // Detection levels are stored as int in the model. ToSaveData casts them back
                    // to ENUM_HDD_PROTECTION_DETECTION_LEVEL before writing.
                    _HDDProtectionCOM.GetHDDProtectionLevelBatteryType(ref commonControlInfo);
                    _CurrentInfo.ItemDetectionBatterySupport = _DefaultInfo.ItemDetectionBatterySupport = commonControlInfo.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemDetectionBatterySupport)
                    {
                        _CurrentInfo.ItemDetectionBatteryValue = (int)commonControlInfo.CurrentSetting.HDDProtectionLevelBatteryType;
                        _DefaultInfo.ItemDetectionBatteryValue = (int)commonControlInfo.DefaultSetting.HDDProtectionLevelBatteryType;

                        _CurrentInfo.ItemDetectionBatteryReboot = _DefaultInfo.ItemDetectionBatteryReboot = (EnumTrueFalse)commonControlInfo.bNeedReboot;
                    }
                }
                catch
                {
                    _CurrentInfo.ItemDetectionBatterySupport = _DefaultInfo.ItemDetectionBatterySupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                try
                {
                    _HDDProtectionCOM.GetHDDProtectionLevelACType(ref commonControlInfo);
                    _CurrentInfo.ItemDetectionACSupport = _DefaultInfo.ItemDetectionACSupport = commonControlInfo.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemDetectionACSupport)
                    {
                        _CurrentInfo.ItemDetectionACValue = (int)commonControlInfo.CurrentSetting.HDDProtectionLevelACPowerType;
                        _DefaultInfo.ItemDetectionACValue = (int)commonControlInfo.DefaultSetting.HDDProtectionLevelACPowerType;

                        _CurrentInfo.ItemDetectionACReboot = _DefaultInfo.ItemDetectionACReboot = (EnumTrueFalse)commonControlInfo.bNeedReboot;
                    }
                }
                catch
                {
                    _CurrentInfo.ItemDetectionACSupport = _DefaultInfo.ItemDetectionACSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                try
                {
                    _HDDProtectionCOM.GetHDDProtectionLevelTabletType(ref commonControlInfo);
                    _CurrentInfo.ItemDetectionTabletSupport = _DefaultInfo.ItemDetectionTabletSupport = commonControlInfo.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemDetectionTabletSupport)
                    {
                        _CurrentInfo.ItemDetectionTabletValue = (int)commonControlInfo.CurrentSetting.HDDProtectionLevelTabletPCType;
                        _DefaultInfo.ItemDetectionTabletValue = (int)commonControlInfo.DefaultSetting.HDDProtectionLevelTabletPCType;

                        _CurrentInfo.ItemDetectionTabletReboot = _DefaultInfo.ItemDetectionTabletReboot = (EnumTrueFalse)commonControlInfo.bNeedReboot;
                    }
                }
                catch
                {
                    _CurrentInfo.ItemDetectionTabletSupport = _DefaultInfo.ItemDetectionTabletSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                // The title row is hidden only when all three level items are hidden. Otherwise it
                // is Gray even when an item is Show. For example, battery Show with AC and tablet
                // Hide gives a Gray title.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemDetectionBatterySupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemDetectionACSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemDetectionTabletSupport)
                {
                    _CurrentInfo.ItemDetectionLevelTitleSupport = _DefaultInfo.ItemDetectionLevelTitleSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
                else
                {
                    _CurrentInfo.ItemDetectionLevelTitleSupport = _DefaultInfo.ItemDetectionLevelTitleSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Gray;
                }
                #endregion

                #region Detection Level Amplification

                //Detection Level Amplification
                //When the AC adaptor is disconnected
                //When the lid is closed
                try
                {
                    // The two amplification items store bool values rather than ints.
                    _HDDProtectionCOM.GetHDDProtectionRaisedACDisconnectedType(ref commonControlInfo);
                    _CurrentInfo.ItemRaisedACDisconnectedSupport = _DefaultInfo.ItemRaisedACDisconnectedSupport = commonControlInfo.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemRaisedACDisconnectedSupport)
                    {

                        // The value is true only when the setting equals Item_Enable, and every
                        // other enum value maps to false. ToSaveData sends true back as 1 and
                        // false as 0, cast to ENUM_COMMON_ITEM_ENABLE.
                        _CurrentInfo.ItemRaisedACDisconnectedValue = (commonControlInfo.CurrentSetting.HDDProtectionRaisedACDisconnectedType == ENUM_COMMON_ITEM_ENABLE.Item_Enable ? true : false);
                        _DefaultInfo.ItemRaisedACDisconnectedValue = (commonControlInfo.DefaultSetting.HDDProtectionRaisedACDisconnectedType == ENUM_COMMON_ITEM_ENABLE.Item_Enable ? true : false);

                        _CurrentInfo.ItemRaisedACDisconnectedReboot = _DefaultInfo.ItemRaisedACDisconnectedReboot = (EnumTrueFalse)commonControlInfo.bNeedReboot;
                    }
                }
                catch
                {
                    _CurrentInfo.ItemRaisedACDisconnectedSupport = _DefaultInfo.ItemRaisedACDisconnectedSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                try
                {
                    _HDDProtectionCOM.GetHDDProtectionRaisedLidClosedType(ref commonControlInfo);
                    _CurrentInfo.ItemRaisedLidClosedSupport = _DefaultInfo.ItemRaisedLidClosedSupport = commonControlInfo.IsSupport;
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemRaisedLidClosedSupport)
                    {
                        _CurrentInfo.ItemRaisedLidClosedValue = (commonControlInfo.CurrentSetting.HDDProtectionRaisedLidClosedType == ENUM_COMMON_ITEM_ENABLE.Item_Enable ? true : false);
                        _DefaultInfo.ItemRaisedLidClosedValue = (commonControlInfo.DefaultSetting.HDDProtectionRaisedLidClosedType == ENUM_COMMON_ITEM_ENABLE.Item_Enable ? true : false);

                        _CurrentInfo.ItemRaisedLidClosedReboot = _DefaultInfo.ItemRaisedLidClosedReboot = (EnumTrueFalse)commonControlInfo.bNeedReboot;
                    }
                }
                catch
                {
                    _CurrentInfo.ItemRaisedLidClosedSupport = _DefaultInfo.ItemRaisedLidClosedSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                // Same rule as the level title. The row is Gray unless both amplification items
                // are hidden.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemRaisedACDisconnectedSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemRaisedLidClosedSupport)
                {
                    _CurrentInfo.ItemRaisedLevelTitleSupport = _DefaultInfo.ItemRaisedLevelTitleSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
                else
                {
                    _CurrentInfo.ItemRaisedLevelTitleSupport = _DefaultInfo.ItemRaisedLevelTitleSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Gray;
                }
                #endregion

                #region Default Button

                //Default Button
                try
                {
                    // Reuses the tab-level `support` variable. The value returned goes directly
                    // into DefaultButtonIsDisplay in both models.
                    _HDDProtectionCOM.GetHDDProtectionDefaultSupportType(ref support);
                    _CurrentInfo.DefaultButtonIsDisplay = _DefaultInfo.DefaultButtonIsDisplay = support;
                }
                catch
                {
                    _CurrentInfo.DefaultButtonIsDisplay = _DefaultInfo.DefaultButtonIsDisplay = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                #endregion

                #region 3D Viewer

                //3D Viewer
                try
                {
                    // Lanuch3DViewer checks this field and acts only when it is Show.
                    _HDDProtectionCOM.GetHDDProtection3DViewerSupportType(ref support);
                    _CurrentInfo.ItemButton3DViewerSupport = _DefaultInfo.ItemButton3DViewerSupport = support;
                }
                catch
                {
                    _CurrentInfo.ItemButton3DViewerSupport = _DefaultInfo.ItemButton3DViewerSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }


                #endregion

                //Block No1
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemHDDProtectionSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemHDDProtectionMessageSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemDisplayIconSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemDetectionBatterySupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemDetectionACSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemDetectionTabletSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemRaisedACDisconnectedSupport
                    && ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemRaisedLidClosedSupport)
                {
                    // When all eight setting items are hidden, the tab is hidden even though the
                    // tab query allowed it. The default button and 3D viewer flags are not part of
                    // this check, so for example a shown 3D viewer button alone does not keep the
                    // tab visible.
                    _CurrentInfo.TabSupportType =
                        _DefaultInfo.TabSupportType =
                        ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }

                // Written only on the path where the tab was not hidden by the first query.
                LogHelper.WriteWithMethod("Return"); 
            }
            #endregion

        }

        /// <summary>
        /// HDD Protection Save Setting
        /// </summary>
        /// <param name="infoModel"></param>
        /// <returns></returns>
        public override bool ToSaveData(BaseModel infoModel)
        {
            // Returns true when every attempted write succeeded, including when nothing had
            // changed. Returns false when the model is of the wrong type, when the tab is not
            // exactly Show, or when any write failed.
            LogHelper.WriteWithMethod("Enter");
            // A Gray tab also blocks saving, because only Support_Show passes. This check reads
            // _CurrentInfo, which ToGetData must already have created.
            if (false == (infoModel is HDDProtectionModel)
                || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }

            // The result starts true and becomes false at the first failed write. It never goes
            // back to true, and the remaining items are still attempted after a failure.
            bool result = true;
            HDDProtectionModel hddProtectionInfo = infoModel as HDDProtectionModel;

            #region HDD Protection

            //HDD Protection
            //HDD Protection Message
            //Display Icon
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemHDDProtectionSupport
                && hddProtectionInfo.ItemHDDProtectionValue != _CurrentInfo.ItemHDDProtectionValue)
            {
                // A setter runs only for items whose support is exactly Show and whose value
                // differs from the current model. For example, incoming 1 against current 1 causes
                // no COM call and no log entry, and a Gray item is never written.
                try
                {
                    _HDDProtectionCOM.SetHDDProtectionEnableType((ENUM_COMMON_ITEM_ENABLE)hddProtectionInfo.ItemHDDProtectionValue);
                    // The current model is updated only after the setter returns, so the next save
                    // compares against the value actually applied.
                    _CurrentInfo.ItemHDDProtectionValue = hddProtectionInfo.ItemHDDProtectionValue;
                    // The restart flag is only ever raised here, never cleared, so one change that
                    // needs a reboot keeps it set for the rest of the session.
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemHDDProtectionReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                    // Logs the new value under the tab and item names, and only after a successful
                    // write.
                    OutputEventLog("HDD Protection", "HDD Protection", hddProtectionInfo.ItemHDDProtectionValue);
                }
                catch (Exception exp)
                {
                    // On failure the caller's model is rolled back to the applied value, so the
                    // page shows what is actually in effect. The exception is kept in
                    // App.ExceptionList under a label key.
                    hddProtectionInfo.ItemHDDProtectionValue = _CurrentInfo.ItemHDDProtectionValue;
                    if (result)
                    {
                        result = false;
                    }

                    App.ExceptionList.Add(new SaveSettingsException("HDD_Protection_Enable_Label", exp));
                }
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemHDDProtectionMessageSupport
                && hddProtectionInfo.ItemHDDProtectionMessageValue != _CurrentInfo.ItemHDDProtectionMessageValue)
            {
                try
                {
                    _HDDProtectionCOM.SetHDDProtectionMessageType((ENUM_COMMON_ITEM_ENABLE)hddProtectionInfo.ItemHDDProtectionMessageValue);
                    _CurrentInfo.ItemHDDProtectionMessageValue = hddProtectionInfo.ItemHDDProtectionMessageValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemHDDProtectionMessageReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                    OutputEventLog("HDD Protection", "HDD Protection Message", hddProtectionInfo.ItemHDDProtectionMessageValue);
                }
                catch (Exception exp)
                {
                    hddProtectionInfo.ItemHDDProtectionMessageValue = _CurrentInfo.ItemHDDProtectionMessageValue;
                    if (result)
                    {
                        result = false;
                    }

                    App.ExceptionList.Add(new SaveSettingsException("HDD_Protection_Message_Label", exp));
                }
            }

            //Display Icon
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemDisplayIconSupport
                && hddProtectionInfo.ItemDisplayIconValue != _CurrentInfo.ItemDisplayIconValue)
            {
                try
                {
                    _HDDProtectionCOM.SetHDDProtectionDisplayIconType((ENUM_COMMON_ITEM_ENABLE)hddProtectionInfo.ItemDisplayIconValue);
                    _CurrentInfo.ItemDisplayIconValue = hddProtectionInfo.ItemDisplayIconValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemDisplayIconReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                    OutputEventLog("HDD Protection", "System Tray Ico", hddProtectionInfo.ItemDisplayIconValue);
                }
                catch (Exception exp)
                {
                    hddProtectionInfo.ItemDisplayIconValue = _CurrentInfo.ItemDisplayIconValue;
                    if (result)
                    {
                        result = false;
                    }

                    App.ExceptionList.Add(new SaveSettingsException("HDD_Display_Icon_Label", exp));
                }
            }

            #endregion

            #region Detection Level Changes

            //Detection Level Changes
            //Battery Level
            //AC Adaptor Level
            //Tablet PC Level
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemDetectionBatterySupport
                && hddProtectionInfo.ItemDetectionBatteryValue != _CurrentInfo.ItemDetectionBatteryValue)
            {
                try
                {
                    // The int from the model is cast back to the detection level enum. Any int in
                    // the model is passed through as it is.
                    _HDDProtectionCOM.SetHDDProtectionLevelBatteryType((ENUM_HDD_PROTECTION_DETECTION_LEVEL)hddProtectionInfo.ItemDetectionBatteryValue);
                    _CurrentInfo.ItemDetectionBatteryValue = hddProtectionInfo.ItemDetectionBatteryValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemDetectionBatteryReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                    OutputEventLog("HDD Protection", "Detection Level", "Battery Level", hddProtectionInfo.ItemDetectionBatteryValue);
                }
                catch (Exception exp)
                {
                    hddProtectionInfo.ItemDetectionBatteryValue = _CurrentInfo.ItemDetectionBatteryValue;
                    if (result)
                    {
                        result = false;
                    }

                    // All three detection level items record failures under the same label key.
                    App.ExceptionList.Add(new SaveSettingsException("HDD_Detection_Level_Label", exp));
                }
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemDetectionACSupport
                && hddProtectionInfo.ItemDetectionACValue != _CurrentInfo.ItemDetectionACValue)
            {
                try
                {
                    _HDDProtectionCOM.SetHDDProtectionLevelACType((ENUM_HDD_PROTECTION_DETECTION_LEVEL)hddProtectionInfo.ItemDetectionACValue);
                    _CurrentInfo.ItemDetectionACValue = hddProtectionInfo.ItemDetectionACValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemDetectionACReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                    OutputEventLog("HDD Protection", "Detection Level", "AC Power Level", hddProtectionInfo.ItemDetectionACValue);
                }
                catch (Exception exp)
                {
                    hddProtectionInfo.ItemDetectionACValue = _CurrentInfo.ItemDetectionACValue;
                    if (result)
                    {
                        result = false;
                    }

                    App.ExceptionList.Add(new SaveSettingsException("HDD_Detection_Level_Label", exp));
                }
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemDetectionTabletSupport
                && hddProtectionInfo.ItemDetectionTabletValue != _CurrentInfo.ItemDetectionTabletValue)
            {
                try
                {
                    _HDDProtectionCOM.SetHDDProtectionLevelTabletType((ENUM_HDD_PROTECTION_DETECTION_LEVEL)hddProtectionInfo.ItemDetectionTabletValue);
                    _CurrentInfo.ItemDetectionTabletValue = hddProtectionInfo.ItemDetectionTabletValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemDetectionTabletReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                    OutputEventLog("HDD Protection", "Detection Level", "Tablet PC Level", hddProtectionInfo.ItemDetectionTabletValue);
                }
                catch (Exception exp)
                {
                    hddProtectionInfo.ItemDetectionTabletValue = _CurrentInfo.ItemDetectionTabletValue;
                    if (result)
                    {
                        result = false;
                    }

                    App.ExceptionList.Add(new SaveSettingsException("HDD_Detection_Level_Label", exp));
                }
            }

            #endregion

            #region Detection Level Amplification

            //Detection Level Amplification
            //When the AC adaptor is disconnected
            //When the lid is closed
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemRaisedACDisconnectedSupport
                && hddProtectionInfo.ItemRaisedACDisconnectedValue != _CurrentInfo.ItemRaisedACDisconnectedValue)
            {
                try
                {
                    // The bool is sent as 1 or 0 cast to ENUM_COMMON_ITEM_ENABLE, which is the
                    // reverse of the Item_Enable check made during loading.
                    _HDDProtectionCOM.SetHDDProtectionRaisedACDisconnectedType((ENUM_COMMON_ITEM_ENABLE)(hddProtectionInfo.ItemRaisedACDisconnectedValue ? 1 : 0));
                    _CurrentInfo.ItemRaisedACDisconnectedValue = hddProtectionInfo.ItemRaisedACDisconnectedValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemRaisedACDisconnectedReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                    // The event log records this bool item as 1 or 0, matching the number sent to
                    // the setter.
                    OutputEventLog("HDD Protection", "Detection Level Amplification -> When the AC adaptor is disconnected", hddProtectionInfo.ItemRaisedACDisconnectedValue ? 1 : 0);
                }
                catch (Exception exp)
                {
                    hddProtectionInfo.ItemRaisedACDisconnectedValue = _CurrentInfo.ItemRaisedACDisconnectedValue;
                    if (result)
                    {
                        result = false;
                    }

                    // Both amplification items share this label key in App.ExceptionList.
                    App.ExceptionList.Add(new SaveSettingsException("HDD_Level_Raised_Des_Label", exp));
                }
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemRaisedLidClosedSupport
                && hddProtectionInfo.ItemRaisedLidClosedValue != _CurrentInfo.ItemRaisedLidClosedValue)
            {
                try
                {
                    // Same bool-to-number conversion as the AC disconnected item above.
                    _HDDProtectionCOM.SetHDDProtectionRaisedLidClosedType((ENUM_COMMON_ITEM_ENABLE)(hddProtectionInfo.ItemRaisedLidClosedValue ? 1 : 0));
                    _CurrentInfo.ItemRaisedLidClosedValue = hddProtectionInfo.ItemRaisedLidClosedValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemRaisedLidClosedReboot && !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                    OutputEventLog("HDD Protection", "Detection Level Amplification -> When the lid is closed", hddProtectionInfo.ItemRaisedLidClosedValue ? 1 : 0);
                }
                catch (Exception exp)
                {
                    hddProtectionInfo.ItemRaisedLidClosedValue = _CurrentInfo.ItemRaisedLidClosedValue;
                    if (result)
                    {
                        result = false;
                    }

                    App.ExceptionList.Add(new SaveSettingsException("HDD_Level_Raised_Des_Label", exp));
                }
            }

            #endregion

            // Logged only on the path that passes the initial guard. The early false return writes
            // no "Return" line.
            LogHelper.WriteWithMethod("Return"); 
            return result;
        }

        /// <summary>
        /// Lanuch 3D Viewer
        /// </summary>
        public void Lanuch3DViewer()
        {
            // Acts only when the button support is exactly Show. This check reads _CurrentInfo, so
            // the data must already be loaded.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemButton3DViewerSupport)
            {
                try
                {
                    // Any exception from the launch is swallowed, so a failed launch produces no
                    // error and no view log. The view log is written only when the call returns
                    // normally.
                    _HDDProtectionCOM.LaunchHDDProtection3DViewer();
                    OutputViewLog("Click \"3D Viewer\" button to launch the 3D viewer application on HDD Protection");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Check HDD Service Status
        /// </summary>
        public bool IsHDDServiceAbnormal()
        {
            // The status starts at 0. If the call throws before writing it, the value stays 0 and
            // the method reports the service as not abnormal.
            int hddServiceStatus = 0;  // 0 Normal  1  Abnormal
            try
            {
                // The call both checks the service and may reset it. Its outcome reaches this
                // method only through the ref status value.
                _HDDProtectionCOM.CheckAndResetHDDService(ref hddServiceStatus);
            }
            catch
            {
            }
            // Only a status of exactly 1 counts as abnormal. Any other value, including 0, returns
            // false.
            return hddServiceStatus == 1 ? true : false;
        }
        #endregion

    }

}
