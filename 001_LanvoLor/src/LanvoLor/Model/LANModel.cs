/*
 * Holds the wake-up-on-LAN and built-in LAN settings as bindable integer values, each with a
 * support state and a reboot flag. Value setters act only on a real change, then call
 * OnPropertyChanged and set ApplyButtonEnable on MainWindowViewModel.Instance. Setting the
 * built-in value to 0 also forces the wake-up value to 0 through the wake-up setter.
 */
using EltaLin;
using LanvoLor.Base;
using LanvoLor.ViewModel;


namespace LanvoLor.Model
{
    /// <summary>
    /// LANModel
    /// </summary>
    public class LANModel : BaseModel
    {
        #region private property
        private int _ItemWakeupOnLANValue = 0;
        /// <summary>
        /// Both support fields start at the enum's zero value through default.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemWakeupOnLANSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        private int _ItemBuiltInLANValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemBuiltInLANSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        #endregion

        #region public property

        /// <summary>
        /// Item Wake-up on LAN value
        /// </summary>
        public int ItemWakeupOnLANValue
        {
            get
            {
                return _ItemWakeupOnLANValue;
            }
            set
            {
                // An equal value is ignored. Nothing here stops wake-up from becoming nonzero
                // while ItemBuiltInLANValue is 0.
                if (_ItemWakeupOnLANValue != value)
                {
                    _ItemWakeupOnLANValue = value;
                    this.OnPropertyChanged("ItemWakeupOnLANValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item Wake-up on LAN support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemWakeupOnLANSupport
        {
            get
            {
                return _ItemWakeupOnLANSupport;
            }
            set
            {
                if (_ItemWakeupOnLANSupport != value)
                {
                    _ItemWakeupOnLANSupport = value;
                    this.OnPropertyChanged("ItemWakeupOnLANSupport");
                }
            }
        }

        /// <summary>
        /// Item Wake-up on LAN reboot
        /// </summary>
        private EnumTrueFalse _ItemWakeupOnLANReboot;
        /// <summary>
        /// Reboot flags are pass-through and raise no notification; the constructor sets them to
        /// Enum_False.
        /// </summary>
        public EnumTrueFalse ItemWakeupOnLANReboot
        {
            get { return _ItemWakeupOnLANReboot; }
            set { _ItemWakeupOnLANReboot = value; }
        }

        #endregion

        #region public property

        /// <summary>
        /// Item Built-In LAN value
        /// </summary>
        public int ItemBuiltInLANValue
        {
            get
            {
                return _ItemBuiltInLANValue;
            }
            set
            {
                if (_ItemBuiltInLANValue != value)
                {
                    _ItemBuiltInLANValue = value;
                    this.OnPropertyChanged("ItemBuiltInLANValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                    // Going through the property rather than the field runs the wake-up guard and
                    // notification. Example: with wake-up at 1, assigning 0 here notifies
                    // ItemBuiltInLANValue, then wake-up changes from 1 to 0 and is notified too.
                    // If wake-up is already 0, its guard makes this call do nothing. Nonzero
                    // values leave wake-up untouched.
                    if(value ==0)
                    {
                        ItemWakeupOnLANValue = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Item Built-In LAN support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemBuiltInLANSupport
        {
            get
            {
                return _ItemBuiltInLANSupport;
            }
            set
            {
                if (_ItemBuiltInLANSupport != value)
                {
                    _ItemBuiltInLANSupport = value;
                    this.OnPropertyChanged("ItemBuiltInLANSupport");
                }
            }
        }

        /// <summary>
        /// Item Built-In LAN reboot
        /// </summary>
        private EnumTrueFalse _ItemBuiltInLANReboot;
        public EnumTrueFalse ItemBuiltInLANReboot
        {
            get { return _ItemBuiltInLANReboot; }
            set { _ItemBuiltInLANReboot = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Only the reboot flags are set; both values keep their initial 0.
        /// </summary>
        public LANModel()
        {
            this.ItemWakeupOnLANReboot = EnumTrueFalse.Enum_False;
            this.ItemBuiltInLANReboot = EnumTrueFalse.Enum_False;
        }
        #endregion
    }
}
