using EltaLin;
using LanvoLor.Base;
using LanvoLor.ViewModel;


namespace LanvoLor.Model
{
    /// <summary>
    /// UndockModel
    /// </summary>
    public class UndockModel : BaseModel
    {
        #region private property
        private int _ItemUndockSleepValue = 0;
        /// <summary>
        /// Starts at 0, which is no member of the enum (Support_Show is 1), so until support is
        /// read the item shows greyed.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemUndockSleepSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        #endregion

        #region public property

        /// <summary>
        /// Item Undock and Sleep value
        /// </summary>
        public int ItemUndockSleepValue
        {
            get
            {
                return _ItemUndockSleepValue;
            }
            set
            {
                if (_ItemUndockSleepValue != value)
                {
                    _ItemUndockSleepValue = value;
                    this.OnPropertyChanged("ItemUndockSleepValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item Undock and Sleep support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemUndockSleepSupport
        {
            get
            {
                return _ItemUndockSleepSupport;
            }
            set
            {
                if (_ItemUndockSleepSupport != value)
                {
                    _ItemUndockSleepSupport = value;
                    this.OnPropertyChanged("ItemUndockSleepSupport");
                }
            }
        }

        /// <summary>
        /// Item Undock and Sleep reboot
        /// </summary>
        private EnumTrueFalse _ItemUndockSleepReboot;
        public EnumTrueFalse ItemUndockSleepReboot
        {
            get { return _ItemUndockSleepReboot; }
            set { _ItemUndockSleepReboot = value; }
        }

        #endregion

        #region Public Methods

        public UndockModel()
        {
            this.ItemUndockSleepReboot = EnumTrueFalse.Enum_False;
        }
        #endregion
    }
}
