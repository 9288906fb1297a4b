/*
 * Reads and writes the sleep and charge, sleep music, battery-mode charging and sleep notification
 * settings through a COM interface, and keeps them in two models: current values and defaults.
 * ToGetData fills both models in one pass. Each feature has its own try/catch that marks that
 * feature Support_Error on any exception, and the method also builds the tab's display name.
 * ToSaveData compares a model edited by the UI with the current model and writes back only
 * features that are shown and have changed. On success it updates the current model; on failure it
 * reverts the edited model. One shared instance is reached through Instance, and reading
 * CurrentInfo or DefaultInfo first triggers a load.
 */
using System;
using System.Collections.Generic;
using LanvoLor.Base;
using LanvoLor.Model;

using System.Windows.Forms;
using Application = System.Windows.Application;

namespace LanvoLor.DataAccess
{
    /// <summary>
    /// Single shared data-access object for the sleep tab; it overrides BaseAccess's ToGetData and
    /// ToSaveData to load and save the settings.
    /// </summary>
    public class SleepDataAccess:BaseAccess
    {
        /// <summary>
        /// Sleep /Music COM interface
        /// </summary>
        private EltaLin.ISleepChargeMusic _SleepChargeMusicCOM;
        /// <summary>
        /// Holds the values as last read from the interface or last written to it successfully;
        /// ToSaveData compares edits against this model and updates it after each successful write.
        /// </summary>
        private SleepChargeModel _CurrentInfo;
        /// <summary>
        /// Holds the defaults reported by the interface; only ToGetData and GetSystemPower write
        /// it, and ToSaveData never changes it.
        /// </summary>
        private SleepChargeModel _DefaultInfo;

        public SleepChargeModel CurrentInfo
        {
            get {
                // A null model means no load has happened yet; ToGetData creates both models at
                // its start, so the field is non-null after this call even if every COM call
                // fails.
                if (_CurrentInfo == null)
                {
                    ToGetData();
                }
                return _CurrentInfo;
            }
        }

        public SleepChargeModel DefaultInfo
        {
            get
            {
                // Same lazy load as CurrentInfo; reading either property first loads both models
                // together.
                if (_DefaultInfo == null)
                {
                    ToGetData();
                }
                return _DefaultInfo;
            }        //Default parameter
        }
        /// <summary>
        /// When set before a load, ToGetData replaces only the current model's tab name with
        /// LeftButtonName.SleepChargeMusic; the default model keeps the name built from resources.
        /// </summary>
        public static bool bIsUSLang = false;
        private static SleepDataAccess _instance;

        public static SleepDataAccess Instance
        {
            get
            {
                // Created on first access; the private constructor makes this the only way to get
                // the object, so all callers share one pair of models.
                if (_instance == null)
                {
                    _instance = new SleepDataAccess();
                }
                return _instance;
            }
        }

       

        /// <summary>
        /// Nothing is loaded here; data arrives only when ToGetData runs or a model property is
        /// first read.
        /// </summary>
        private SleepDataAccess()
        {
            
        }

        public override void ToGetData()
        {
            ZenveLia.LogHelper.WriteWithMethod("Enter");
            #region
            // On a repeated call the existing models are reused, so fields in sections skipped
            // this time (for example when the tab comes back hidden) keep whatever they held
            // before.
            if (null == _CurrentInfo)
            {
                _CurrentInfo = new SleepChargeModel();
            }

            if (null == _DefaultInfo)
            {
                _DefaultInfo = new SleepChargeModel();
            }

            if (null == _SleepChargeMusicCOM)
            {
                // The reference is obtained once by casting the application's main COM object;
                // every later get and set call in this class goes through it.
                _SleepChargeMusicCOM = (App.MainFunctionCOM as EltaLin.ISleepChargeMusic);
            }
            #endregion

            /**********************************Begin****************************************************
             * *
             * * Get Sleep and Music Tab control support type
             * *
             * *********************************************************************************************/
            EltaLin.ENUM_COMMON_ITEM_SUPPORT eTabSupportType = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            // Any exception here marks the tab Support_Error rather than Support_Hide, so the load
            // continues into the feature sections below.
            try
            {
                _SleepChargeMusicCOM.GetTabSleepChargeMusicSupportType(ref eTabSupportType);
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = eTabSupportType;
            }
            catch
            {
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Error;
            }
            // Only Support_Hide stops the load early; Support_Error and Support_Show both go on to
            // query the features. The early return also skips the closing check that turns a tab
            // with no visible features into Support_Error.
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
                return;//Sleep and Charge Tab is not display
            }
            // The name is reset to empty so that the sleep and charge and sleep music sections
            // below can decide whether to set it or append to it.
            _DefaultInfo.TabName = _CurrentInfo.TabName = "";
            _DefaultInfo.TabLaunchName = _CurrentInfo.TabLaunchName = "/Sleep";
            /***********************************End****************************************************/


            /**********************************Begin****************************************************
             * *
             * * Get Sleep and Charge
             * *
             * *********************************************************************************************/
            EltaLin.STRUCT_COMMON_ITEM_INFOR stuSleepChargeInfo = new EltaLin.STRUCT_COMMON_ITEM_INFOR();
            try
            {
                // The same struct is later passed by ref to the music and notification queries,
                // and each call refills it.
                _SleepChargeMusicCOM.GetSleepChargeType(ref stuSleepChargeInfo);
                _DefaultInfo.ItemSleepChargeSupport = _CurrentInfo.ItemSleepChargeSupport = stuSleepChargeInfo.IsSupport;
                if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemSleepChargeSupport)
                {
                    /*******Init the list ***********/
                    _CurrentInfo.ItemSleepChargeList.Clear();
                    _DefaultInfo.ItemSleepChargeList.Clear();
                    // Both lists receive the same SettingModel objects, so a change to an item
                    // through one list is seen in the other.
                    List<SettingModel> lst = InitSleepChargeList(stuSleepChargeInfo.iSupportTypes);
                    lst.ForEach(p =>
                    {
                        _CurrentInfo.ItemSleepChargeList.Add(p);
                        _DefaultInfo.ItemSleepChargeList.Add(p);
                    }
                    );


                    /**********current setting*********/
                    if (EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Disable == stuSleepChargeInfo.CurrentSetting.SleepChargeType)
                    {
                        // The interface reports "disabled" as one of the mode values, while the UI
                        // keeps an on/off switch plus a mode list. When disabled, the list is set
                        // to Sleep_Charge_Auto, so turning the feature back on starts from Auto.
                        _CurrentInfo.ItemSleepChargeEnableValue = 0;
                        _CurrentInfo.ItemSleepChargeListValue = (int)EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Auto; //<Default value in Disable status
                    }
                    else
                    {
                        // When enabled, the reported mode becomes the selected list value; for
                        // example Sleep_Charge_Mode2 gives enable 1 and list value
                        // (int)Sleep_Charge_Mode2.
                        _CurrentInfo.ItemSleepChargeEnableValue = 1;
                        _CurrentInfo.ItemSleepChargeListValue = (int)stuSleepChargeInfo.CurrentSetting.SleepChargeType;
                    }


                    /**********Default setting*********/
                    if (EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Disable == stuSleepChargeInfo.DefaultSetting.SleepChargeType)
                    {
                        // Defaults follow the same disabled/enabled mapping as the current
                        // setting.
                        _DefaultInfo.ItemSleepChargeEnableValue = 0;
                        _DefaultInfo.ItemSleepChargeListValue = (int)EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Auto; //<Default value in Disable status
                    }
                    else
                    {
                        _DefaultInfo.ItemSleepChargeEnableValue = 1;
                        _DefaultInfo.ItemSleepChargeListValue = (int)stuSleepChargeInfo.DefaultSetting.SleepChargeType;
                    }

                    // bNeedReboot is cast to EnumTrueFalse; after a successful write, ToSaveData
                    // checks for Enum_True to set App.IsNeedRestart.
                    _CurrentInfo.ItemSleepChargeReboot = _DefaultInfo.ItemSleepChargeReboot = (EnumTrueFalse)stuSleepChargeInfo.bNeedReboot;

                    // The name is set only when this feature is not hidden, which lets the music
                    // section tell whether its label comes first or second.
                    _CurrentInfo.TabName = _DefaultInfo.TabName = (string)Application.Current.FindResource("Sleep_Charge_Label");
                }

            }
            catch
            {
                // Any exception, including one thrown part way through filling the lists, leaves
                // this feature marked Support_Error while the other sections still run.
                _CurrentInfo.ItemSleepChargeSupport = _DefaultInfo.ItemSleepChargeSupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Error;
            }
            /***********************************End****************************************************/



            /**********************************Begin****************************************************
             * *
             * * Get Sleep and Music
             * *
             * *********************************************************************************************/

            try
            {
                _SleepChargeMusicCOM.GetSleepMusicType(ref stuSleepChargeInfo);
                _DefaultInfo.ItemSleepMusicSupport = _CurrentInfo.ItemSleepMusicSupport = stuSleepChargeInfo.IsSupport;
                if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemSleepMusicSupport)
                {
                    _CurrentInfo.ItemSleepMusicValue = (int)stuSleepChargeInfo.CurrentSetting.SleepMusicType;
                    _DefaultInfo.ItemSleepMusicValue = (int)stuSleepChargeInfo.DefaultSetting.SleepMusicType;
                    _CurrentInfo.ItemSleepMusicReboot = _DefaultInfo.ItemSleepMusicReboot = (EnumTrueFalse)stuSleepChargeInfo.bNeedReboot;
                    // Example: with both features shown, the name becomes the Sleep_Charge_Label
                    // text, a line break, then the Sleep_Music_Label text; with only music shown,
                    // it is just the music label.
                    if (String.IsNullOrEmpty(_CurrentInfo.TabName))
                    {
                        _CurrentInfo.TabName = _DefaultInfo.TabName = (string)Application.Current.FindResource("Sleep_Music_Label");
                    }
                    else//<Tab name has display
                    {
                        _CurrentInfo.TabName = _DefaultInfo.TabName = _CurrentInfo.TabName + "\n" + (string)Application.Current.FindResource("Sleep_Music_Label");
                    }

                }

            }
            catch
            {
                _CurrentInfo.ItemSleepMusicSupport = _DefaultInfo.ItemSleepMusicSupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Error;
            }
            /***********************************End****************************************************/

            //US Build Need to modify the name
            if (bIsUSLang)
            {
                // Runs after both labels are built, so it overrides them, but only in the current
                // model.
                _CurrentInfo.TabName = LeftButtonName.SleepChargeMusic;
            }
            /**********************************Begin****************************************************
             * *
             * * Get Sleep And Charge battery mode
             * *
             * *********************************************************************************************/
            try
            {
                // Battery mode uses its own struct type, which carries an enable flag and an
                // integer limit instead of an enum setting.
                EltaLin.STRUCT_SLEEP_CHARGE_BATTERY_ITEM_INFO stuSleepChargeInfoEx = new EltaLin.STRUCT_SLEEP_CHARGE_BATTERY_ITEM_INFO();
                _SleepChargeMusicCOM.GetSleepChargeBatteryModeType(ref stuSleepChargeInfoEx);
                _DefaultInfo.ItemSleepChargeBatterySupport = _CurrentInfo.ItemSleepChargeBatterySupport = stuSleepChargeInfoEx.IsSupport;
                if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemSleepChargeBatterySupport)
                {
                    _CurrentInfo.ItemSleepChargeBatteryEnableValue = stuSleepChargeInfoEx.CurrentSetting.bIsEnable;
                    // The integer limit is widened to double, e.g. 30 becomes 30.0; ToSaveData
                    // casts it back to int when writing.
                    _CurrentInfo.ItemSleepChargeBatteryLimitValue =  Convert.ToDouble(stuSleepChargeInfoEx.CurrentSetting.iBatteryLimit);

                    _DefaultInfo.ItemSleepChargeBatteryEnableValue = stuSleepChargeInfoEx.DefaultSetting.bIsEnable;
                    _DefaultInfo.ItemSleepChargeBatteryLimitValue = Convert.ToDouble(stuSleepChargeInfoEx.DefaultSetting.iBatteryLimit);

                    _CurrentInfo.ItemSleepChargeBatteryReboot = _DefaultInfo.ItemSleepChargeBatteryReboot = (EnumTrueFalse)stuSleepChargeInfoEx.bNeedReboot;

                    // GetSystemPower already writes both models, so this assignment stores the
                    // same value again.
                    _CurrentInfo.ItemSleepChargeBatteryPowerValue = _DefaultInfo.ItemSleepChargeBatteryPowerValue = GetSystemPower();
                }

            }
            catch
            {
                _DefaultInfo.ItemSleepChargeBatterySupport = _CurrentInfo.ItemSleepChargeBatterySupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Error;
            }

            /***********************************End****************************************************/

            /**********************************Begin****************************************************
             * *
             * * Get Sleep And Charge notify
             * *
             * *********************************************************************************************/
            try
            {
                // Until this call refills it, stuSleepChargeInfo still holds the music data from
                // the previous section.
                _SleepChargeMusicCOM.GetSleepToastType(ref stuSleepChargeInfo);
                _DefaultInfo.ItemSleepToastSupport = _CurrentInfo.ItemSleepToastSupport = stuSleepChargeInfo.IsSupport;
                if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemSleepToastSupport)
                {
                    _CurrentInfo.ItemSleepToastValue = (int)stuSleepChargeInfo.CurrentSetting.SleepToastType;
                    _DefaultInfo.ItemSleepToastValue = (int)stuSleepChargeInfo.DefaultSetting.SleepToastType;

                    _CurrentInfo.ItemSleepToastReboot = _DefaultInfo.ItemSleepToastReboot = (EnumTrueFalse)stuSleepChargeInfo.bNeedReboot;

                }

            }
            catch
            {
                _DefaultInfo.ItemSleepToastSupport = _CurrentInfo.ItemSleepToastSupport = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Error;
            }

            /***********************************End****************************************************/


            
            try
            {
                // eTabSupportType is reused here to receive whether the default button is
                // displayed; the tab support value read earlier is already stored in both models.
                _SleepChargeMusicCOM.GetSleepChargeMusicDefaultSupportType(ref eTabSupportType);
                _CurrentInfo.DefaultButtonIsDisplay = _DefaultInfo.DefaultButtonIsDisplay = eTabSupportType;
            }
            catch
            {
                _DefaultInfo.DefaultButtonIsDisplay = _CurrentInfo.DefaultButtonIsDisplay = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Error;
            }



            //no one feature had value ,hide the tab
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemSleepChargeSupport
                && EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemSleepMusicSupport
                && EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemSleepChargeBatterySupport
                && EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemSleepToastSupport
                )
            {
                // Reached only when the tab itself was not hidden. An item marked Support_Error
                // does not count as hidden here. A tab whose four items are all hidden is marked
                // Support_Error, and ToSaveData then refuses to save it.
                _CurrentInfo.TabSupportType = _DefaultInfo.TabSupportType = EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Error;
            }
            ZenveLia.LogHelper.WriteWithMethod("Return");
        }

        /// <summary>
        /// 根据SupportTypes的值，取得Sleep and Charge的设计菜单列表（算法有别于Bool Type）
        /// </summary>
        /// <param name="iSupportTypes">The parameter iSupportTypes is Support Type</param>
        /// <returns></returns>
        private List<SettingModel> InitSleepChargeList(int iSupportTypes)
        {
            // Each supported mode is a bit in iSupportTypes, tested with a bitwise AND. The list
            // order is therefore fixed (Auto, Mode1, Mode2, Mode3_Alternate, Mode4_Typical,
            // Tablet, Alternate_Mode_2013) whatever the bit order. Example: a mask holding only
            // the Auto and Mode2 bits yields two items, Auto then Mode2; a mask of 0 yields an
            // empty list.
            List<SettingModel> listSleepCharge = new List<SettingModel>();
            Application app = Application.Current;
            if ((iSupportTypes & (int)EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Auto) != 0)
            {
                // The text is looked up in application resources using the enum member name as the
                // key, e.g. "Sleep_Charge_Auto". FindResource throws when the key is missing, and
                // the caller's catch turns that into Support_Error.
                listSleepCharge.Add(new SettingModel() { Text = (string)app.FindResource(EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Auto.ToString()), Value = (int)EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Auto });
            }

            if ((iSupportTypes & (int)EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode1) != 0)
            {
                listSleepCharge.Add(new SettingModel() { Text = (string)app.FindResource(EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode1.ToString()), Value = (int)EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode1 });
            }
            if ((iSupportTypes & (int)EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode2) != 0)
            {
                listSleepCharge.Add(new SettingModel() { Text = (string)app.FindResource(EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode2.ToString()), Value = (int)EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode2 });
            }
            if ((iSupportTypes & (int)EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode3_Alternate) != 0)
            {
                listSleepCharge.Add(new SettingModel() { Text = (string)app.FindResource(EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode3_Alternate.ToString()), Value = (int)EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode3_Alternate });
            }

            if ((iSupportTypes & (int)EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode4_Typical) != 0)
            {
                listSleepCharge.Add(new SettingModel() { Text = (string)app.FindResource(EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode4_Typical.ToString()), Value = (int)EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode4_Typical });
            }

            if ((iSupportTypes & (int)EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Tablet) != 0)
            {
                listSleepCharge.Add(new SettingModel() { Text = (string)app.FindResource(EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Tablet.ToString()), Value = (int)EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Tablet });
            }
            if ((iSupportTypes & (int)EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Alternate_Mode_2013) != 0)
            {
                listSleepCharge.Add(new SettingModel() { Text = (string)app.FindResource(EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Alternate_Mode_2013.ToString()), Value = (int)EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Alternate_Mode_2013});
   
            }

            return listSleepCharge;
        }
        /// <summary>
        /// Gets the sleep charge mode text.
        /// </summary>
        /// <param name="iMode">The i mode.</param>
        /// <returns></returns>
        private string GetSleepChargeModeText(int iMode)
        {
            // Gives fixed English names for event log entries written by ToSaveData, not resource
            // text.
            string sResult = null;
            // Sleep_Charge_Mode3_Alternate and Sleep_Charge_Alternate_Mode_2013 both map to
            // "Alternate Mode". Any value not listed, such as Sleep_Charge_Disable, falls through
            // to "Disabled".
            switch ((EltaLin.ENUM_SLEEP_CHARGER_TYPE)iMode)
            {
                case EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode1:
                    {
                        sResult = "Mode1";
                        break;
                    }
                case EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode2:
                    {
                        sResult = "Mode2";
                        break;
                    }
                case EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode3_Alternate:
                    {
                        sResult = "Alternate Mode";
                        break;
                    }
                case EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Mode4_Typical:
                    {
                        sResult = "Typical Mode";
                        break;
                    }
                case EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Auto:
                    {
                        sResult = "Auto Mode";
                        break;
                    }
                case EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Tablet:
                    {
                        sResult = "High Current Mode";
                        break;
                    }
                case EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Alternate_Mode_2013:
                    {
                        sResult = "Alternate Mode";
                        break;
                    }
                default:
                    {
                        sResult = "Disabled";
                        break;
                    }

            }
            // Every branch assigns a string, so sResult is never null here.
            return sResult.ToString();
        }
        /// <summary>
        /// Gets the system power.
        /// </summary>
        /// <returns></returns>
        public double GetSystemPower()
        {

            // With no battery, the power value is 0; otherwise BatteryLifePercent, a fraction from
            // 0 to 1, is scaled to a percentage, e.g. 0.57 becomes 57. Both models are written, so
            // both must already exist, as ToGetData ensures before calling this.
            if (BatteryChargeStatus.NoSystemBattery == SystemInformation.PowerStatus.BatteryChargeStatus)
            {
                _DefaultInfo.ItemSleepChargeBatteryPowerValue = _CurrentInfo.ItemSleepChargeBatteryPowerValue = 0;
            }
            else
            {
                _DefaultInfo.ItemSleepChargeBatteryPowerValue = _CurrentInfo.ItemSleepChargeBatteryPowerValue = SystemInformation.PowerStatus.BatteryLifePercent * 100;
            }
            return _CurrentInfo.ItemSleepChargeBatteryPowerValue;
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        /// <param name="infoModel">The info model in TabChanged</param>
        /// <returns></returns>
        public override bool ToSaveData(BaseModel infoModel)
        {
            ZenveLia.LogHelper.WriteWithMethod("Enter");
            // Saving is refused unless the argument is a SleepChargeModel and the tab loaded as
            // Support_Show, so a hidden or failed tab never reaches the interface; a null argument
            // also returns false because the is test fails.
            if (!(infoModel is SleepChargeModel) || EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }
            // Stays true unless a write fails. Each feature is saved on its own, so a failure in
            // one section does not stop the sections after it.
            bool bIsSuccess = true;
            SleepChargeModel infoModelTemp = infoModel as SleepChargeModel;

            /********Save Sleep And Charge***********/
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemSleepChargeSupport)
            {
                // A write happens when the on/off switch changed, or when it stays on and the
                // selected mode changed; a mode change while disabled is not sent. Example:
                // current enable 1 with Auto and edited enable 1 with Mode1 writes Mode1; edited
                // enable 0 writes Sleep_Charge_Disable.
                if (infoModelTemp.ItemSleepChargeEnableValue != _CurrentInfo.ItemSleepChargeEnableValue
                    || (infoModelTemp.ItemSleepChargeEnableValue == _CurrentInfo.ItemSleepChargeEnableValue && 1 == infoModelTemp.ItemSleepChargeEnableValue && infoModelTemp.ItemSleepChargeListValue != _CurrentInfo.ItemSleepChargeListValue))//Enable,setting changed
                {
                    // Sleep_Charge_Default is only a starting value; both branches below overwrite
                    // it.
                    EltaLin.ENUM_SLEEP_CHARGER_TYPE eSleepAndCharge = EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Default;
                    if (0 == infoModelTemp.ItemSleepChargeEnableValue)
                    {
                        eSleepAndCharge = EltaLin.ENUM_SLEEP_CHARGER_TYPE.Sleep_Charge_Disable;
                    }
                    else
                    {
                        eSleepAndCharge = (EltaLin.ENUM_SLEEP_CHARGER_TYPE)infoModelTemp.ItemSleepChargeListValue;
                    }
                    try
                    {
                        _SleepChargeMusicCOM.SetSleepChargeType(eSleepAndCharge);
                        // The two log checks are independent, so turning the feature on and
                        // changing the mode in one save writes two log entries.
                        if (infoModelTemp.ItemSleepChargeEnableValue != _CurrentInfo.ItemSleepChargeEnableValue)
                        {
                            //Out Put Sleep And Charge log
                            OutputEventLog("Sleep Utilities", "Sleep and Charge",infoModelTemp.ItemSleepChargeEnableValue);
                        }
                        if (infoModelTemp.ItemSleepChargeListValue != _CurrentInfo.ItemSleepChargeListValue)
                        {
                            //Out Put Sleep And Charge log
                            OutputEventLog("Sleep Utilities", "Sleep and Charge", GetSleepChargeModeText(infoModelTemp.ItemSleepChargeListValue), infoModelTemp.ItemSleepChargeListValue);
                        }
                        // The current model is updated only after the interface accepted the
                        // value, so it keeps matching what was last written.
                        _CurrentInfo.ItemSleepChargeEnableValue = infoModelTemp.ItemSleepChargeEnableValue;
                        _CurrentInfo.ItemSleepChargeListValue = infoModelTemp.ItemSleepChargeListValue;
                        // App.IsNeedRestart is only ever set to true here, never cleared.
                        if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemSleepChargeReboot&& !App.IsNeedRestart)
                        {
                            App.IsNeedRestart = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // On failure the edited model is rolled back to the current values, so the
                        // UI shows what is actually applied. The error is queued in
                        // App.ExceptionList under the feature's label key.
                        infoModelTemp.ItemSleepChargeEnableValue = _CurrentInfo.ItemSleepChargeEnableValue;
                        infoModelTemp.ItemSleepChargeListValue = _CurrentInfo.ItemSleepChargeListValue;
                        if (bIsSuccess)
                        {
                            bIsSuccess = false;
                        }
                        App.ExceptionList.Add(new SaveSettingsException("Sleep_Charge_Label", ex));
                    }

                }

            }


            /********Save Sleep And Music***********/
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemSleepMusicSupport
                && infoModelTemp.ItemSleepMusicValue != _CurrentInfo.ItemSleepMusicValue)
            {

                try
                {
                    // The stored int is cast to ENUM_COMMON_ITEM_ENABLE, so the UI value must be
                    // one of that enum's values.
                    _SleepChargeMusicCOM.SetSleepMusicType((EltaLin.ENUM_COMMON_ITEM_ENABLE)infoModelTemp.ItemSleepMusicValue);
                    _CurrentInfo.ItemSleepMusicValue = infoModelTemp.ItemSleepMusicValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemSleepMusicReboot&& !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                    //Out Put Sleep And Music log
                    OutputEventLog("Sleep Utilities", "Sleep and Music",infoModelTemp.ItemSleepMusicValue);

                }
                catch (Exception ex)
                {
                    // Same rollback as sleep and charge: the edited music value returns to the
                    // current one and the error is queued under Sleep_Music_Label.
                    infoModelTemp.ItemSleepMusicValue = _CurrentInfo.ItemSleepMusicValue;
                    if (bIsSuccess)
                    {
                        bIsSuccess = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("Sleep_Music_Label", ex));
                }
            }


            /********Save Sleep And Charge Battery Mode***********/
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemSleepChargeBatterySupport)
            {
                // In the second clause the equality test is always true when it is reached. In
                // effect, a write happens when either the enable flag or the limit differs, and
                // unlike sleep and charge, a limit change is sent even while battery mode is off.
                if (infoModelTemp.ItemSleepChargeBatteryEnableValue != _CurrentInfo.ItemSleepChargeBatteryEnableValue //Enbale Changed
                                   || (infoModelTemp.ItemSleepChargeBatteryEnableValue == _CurrentInfo.ItemSleepChargeBatteryEnableValue && infoModelTemp.ItemSleepChargeBatteryLimitValue != _CurrentInfo.ItemSleepChargeBatteryLimitValue)//Enable,setting changed
                    
                    )
                {
                    EltaLin.STRUCT_SLEEP_CHARGE_BATTERY_MODE suStruct = new EltaLin.STRUCT_SLEEP_CHARGE_BATTERY_MODE();
                    suStruct.bIsEnable = infoModelTemp.ItemSleepChargeBatteryEnableValue;
                    // The int cast truncates the double limit toward zero, e.g. 35.7 is sent as
                    // 35.
                    suStruct.iBatteryLimit =(int) infoModelTemp.ItemSleepChargeBatteryLimitValue;
                    try
                    {
                        _SleepChargeMusicCOM.SetSleepChargeBatteryModeType(ref suStruct);
                        if (infoModelTemp.ItemSleepChargeBatteryEnableValue != _CurrentInfo.ItemSleepChargeBatteryEnableValue)
                        {
                            //Out Put Sleep And Charge Battery Mode log
                            OutputEventLog("Sleep Utilities", "Function under Battery Mode", infoModelTemp.ItemSleepChargeBatteryEnableValue);
                        }
                        if (infoModelTemp.ItemSleepChargeBatteryLimitValue != _CurrentInfo.ItemSleepChargeBatteryLimitValue)
                        {
                            //Out Put Sleep And Charge Battery Mode log
                            OutputEventLog("Sleep Utilities", "Function under Battery Mode", "Changed the battery limit value for sleep and charge",infoModelTemp.ItemSleepChargeBatteryLimitValue);
                        }

                        _CurrentInfo.ItemSleepChargeBatteryEnableValue = infoModelTemp.ItemSleepChargeBatteryEnableValue;
                        _CurrentInfo.ItemSleepChargeBatteryLimitValue = infoModelTemp.ItemSleepChargeBatteryLimitValue;
                        if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemSleepChargeBatteryReboot&& !App.IsNeedRestart)
                        {
                            App.IsNeedRestart = true;
                        }

                    }
                    catch (Exception ex)
                    {
                        infoModelTemp.ItemSleepChargeBatteryEnableValue = _CurrentInfo.ItemSleepChargeBatteryEnableValue;
                        infoModelTemp.ItemSleepChargeBatteryLimitValue = _CurrentInfo.ItemSleepChargeBatteryLimitValue;
                        if (bIsSuccess)
                        {
                            bIsSuccess = false;
                        }
                        // Each section queues its exception under its own resource key, here
                        // Sleep_Battery_Label.
                        App.ExceptionList.Add(new SaveSettingsException("Sleep_Battery_Label", ex));
                    }

                }

            }

            /********Save Notification Charge***********/
            if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemSleepToastSupport
                && infoModelTemp.ItemSleepToastValue != _CurrentInfo.ItemSleepToastValue)
            {

                try
                {
                    // Like music, the notification setting is a single value sent as
                    // ENUM_COMMON_ITEM_ENABLE; its log entry is written after the current model
                    // and the restart flag are updated.
                    _SleepChargeMusicCOM.SetSleepToastType((EltaLin.ENUM_COMMON_ITEM_ENABLE)infoModelTemp.ItemSleepToastValue);
                    _CurrentInfo.ItemSleepToastValue = infoModelTemp.ItemSleepToastValue;
                    if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemSleepToastReboot&& !App.IsNeedRestart)
                    {
                        App.IsNeedRestart = true;
                    }
                    //Out Put Notification log
                    OutputEventLog("Sleep Utilities", "Notification", infoModelTemp.ItemSleepToastValue);
                }
                catch (Exception ex)
                {
                    infoModelTemp.ItemSleepToastValue = _CurrentInfo.ItemSleepToastValue;
                    if (bIsSuccess)
                    {
                        bIsSuccess = false;
                    }
                    App.ExceptionList.Add(new SaveSettingsException("Sleep_Toast_Label", ex));
                }

            }
            ZenveLia.LogHelper.WriteWithMethod("Return");
            // Returns false if any attempted write failed, and true when nothing differed and no
            // write was made.
            return bIsSuccess;
        }
    }

}
