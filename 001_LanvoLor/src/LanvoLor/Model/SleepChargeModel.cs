using System.Collections.ObjectModel;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.ViewModel;


namespace LanvoLor.Model
{
    /// <summary>
    /// SleepChargeModel: Sleep and Charge, Sleep and Music, the battery mode and the notification.
    /// </summary>
    public class SleepChargeModel : BaseModel
    {
        #region private property
        private int _ItemSleepChargeEnableValue = 0;
        /// <summary>
        /// The selected Sleep and Charge mode; it is kept while the feature is off, so turning it
        /// on again restores the mode.
        /// </summary>
        private int _ItemSleepChargeListValue = 0;
        /// <summary>
        /// Starts at 0, which is no member of the enum (Support_Show is 1), so until support is
        /// read the item shows greyed.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemSleepChargeSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        private int _ItemSleepMusicValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemSleepMusicSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        private int _ItemSleepChargeBatteryEnableValue = 0;
        private double _ItemSleepChargeBatteryLimitValue = 0;
        /// <summary>
        /// The battery level in percent, a reading rather than a setting.
        /// </summary>
        private double _ItemSleepChargeBatteryPowerValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemSleepChargeBatterySupport = default(ENUM_COMMON_ITEM_SUPPORT);
        private int _ItemSleepToastValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemSleepToastSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        #endregion

        #region public property

        /// <summary>
        /// Item Sleep and Charge enable value
        /// </summary>
        public int ItemSleepChargeEnableValue
        {
            get
            {
                return _ItemSleepChargeEnableValue;
            }
            set
            {
                if (_ItemSleepChargeEnableValue != value)
                {
                    _ItemSleepChargeEnableValue = value;
                    this.OnPropertyChanged("ItemSleepChargeEnableValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item Sleep and Charge mode value
        /// </summary>
        public int ItemSleepChargeListValue
        {
            get
            {
                return _ItemSleepChargeListValue;
            }
            set
            {
                if (_ItemSleepChargeListValue != value)
                {
                    _ItemSleepChargeListValue = value;
                    this.OnPropertyChanged("ItemSleepChargeListValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item Sleep and Charge support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemSleepChargeSupport
        {
            get
            {
                return _ItemSleepChargeSupport;
            }
            set
            {
                if (_ItemSleepChargeSupport != value)
                {
                    _ItemSleepChargeSupport = value;
                    this.OnPropertyChanged("ItemSleepChargeSupport");
                }
            }
        }

        /// <summary>
        /// Item Sleep and Charge reboot
        /// </summary>
        private EnumTrueFalse _ItemSleepChargeReboot;
        public EnumTrueFalse ItemSleepChargeReboot
        {
            get { return _ItemSleepChargeReboot; }
            set { _ItemSleepChargeReboot = value; }
        }

        #endregion

        #region public property

        /// <summary>
        /// Item Sleep and Music value
        /// </summary>
        public int ItemSleepMusicValue
        {
            get
            {
                return _ItemSleepMusicValue;
            }
            set
            {
                if (_ItemSleepMusicValue != value)
                {
                    _ItemSleepMusicValue = value;
                    this.OnPropertyChanged("ItemSleepMusicValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item Sleep and Music support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemSleepMusicSupport
        {
            get
            {
                return _ItemSleepMusicSupport;
            }
            set
            {
                if (_ItemSleepMusicSupport != value)
                {
                    _ItemSleepMusicSupport = value;
                    this.OnPropertyChanged("ItemSleepMusicSupport");
                }
            }
        }

        /// <summary>
        /// Item Sleep and Music reboot
        /// </summary>
        private EnumTrueFalse _ItemSleepMusicReboot;
        public EnumTrueFalse ItemSleepMusicReboot
        {
            get { return _ItemSleepMusicReboot; }
            set { _ItemSleepMusicReboot = value; }
        }

        #endregion

        #region public property

        /// <summary>
        /// Item Sleep and Charge battery mode enable value
        /// </summary>
        public int ItemSleepChargeBatteryEnableValue
        {
            get
            {
                return _ItemSleepChargeBatteryEnableValue;
            }
            set
            {
                if (_ItemSleepChargeBatteryEnableValue != value)
                {
                    _ItemSleepChargeBatteryEnableValue = value;
                    this.OnPropertyChanged("ItemSleepChargeBatteryEnableValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item Sleep and Charge battery limit value
        /// </summary>
        public double ItemSleepChargeBatteryLimitValue
        {
            get
            {
                return _ItemSleepChargeBatteryLimitValue;
            }
            set
            {
                if (_ItemSleepChargeBatteryLimitValue != value)
                {
                    _ItemSleepChargeBatteryLimitValue = value;
                    this.OnPropertyChanged("ItemSleepChargeBatteryLimitValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item Sleep and Charge battery power value. It is refreshed by a timer, so it only
        /// notifies and never turns Apply on.
        /// </summary>
        public double ItemSleepChargeBatteryPowerValue
        {
            get
            {
                return _ItemSleepChargeBatteryPowerValue;
            }
            set
            {
                if (_ItemSleepChargeBatteryPowerValue != value)
                {
                    _ItemSleepChargeBatteryPowerValue = value;
                    this.OnPropertyChanged("ItemSleepChargeBatteryPowerValue");
                }
            }
        }

        /// <summary>
        /// Item Sleep and Charge battery mode support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemSleepChargeBatterySupport
        {
            get
            {
                return _ItemSleepChargeBatterySupport;
            }
            set
            {
                if (_ItemSleepChargeBatterySupport != value)
                {
                    _ItemSleepChargeBatterySupport = value;
                    this.OnPropertyChanged("ItemSleepChargeBatterySupport");
                }
            }
        }

        /// <summary>
        /// Item Sleep and Charge battery mode reboot
        /// </summary>
        private EnumTrueFalse _ItemSleepChargeBatteryReboot;
        public EnumTrueFalse ItemSleepChargeBatteryReboot
        {
            get { return _ItemSleepChargeBatteryReboot; }
            set { _ItemSleepChargeBatteryReboot = value; }
        }

        #endregion

        #region public property

        /// <summary>
        /// Item notification value
        /// </summary>
        public int ItemSleepToastValue
        {
            get
            {
                return _ItemSleepToastValue;
            }
            set
            {
                if (_ItemSleepToastValue != value)
                {
                    _ItemSleepToastValue = value;
                    this.OnPropertyChanged("ItemSleepToastValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item notification support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemSleepToastSupport
        {
            get
            {
                return _ItemSleepToastSupport;
            }
            set
            {
                if (_ItemSleepToastSupport != value)
                {
                    _ItemSleepToastSupport = value;
                    this.OnPropertyChanged("ItemSleepToastSupport");
                }
            }
        }

        /// <summary>
        /// Item notification reboot
        /// </summary>
        private EnumTrueFalse _ItemSleepToastReboot;
        public EnumTrueFalse ItemSleepToastReboot
        {
            get { return _ItemSleepToastReboot; }
            set { _ItemSleepToastReboot = value; }
        }

        #endregion

        #region Public Methods

        public SleepChargeModel()
        {
            // The list is created empty before use, so bindings never see null.
            this.ItemSleepChargeList = new ObservableCollection<SettingModel>();
            this.ItemSleepChargeReboot = EnumTrueFalse.Enum_False;
            this.ItemSleepMusicReboot = EnumTrueFalse.Enum_False;
            this.ItemSleepChargeBatteryReboot = EnumTrueFalse.Enum_False;
            this.ItemSleepToastReboot = EnumTrueFalse.Enum_False;
        }
        #endregion

        #region ItemSleepChargeList
        /// <summary>
        /// ItemSleepChargeList. The view model replaces it with the loaded list, so the setter
        /// notifies.
        /// </summary>
        private ObservableCollection<SettingModel> _ItemSleepChargeList;
        public ObservableCollection<SettingModel> ItemSleepChargeList
        {
            get { return _ItemSleepChargeList; }
            set
            {
                if (_ItemSleepChargeList != value)
                {
                    _ItemSleepChargeList = value;
                    this.OnPropertyChanged("ItemSleepChargeList");
                }
            }
        }
        #endregion
    }
}
