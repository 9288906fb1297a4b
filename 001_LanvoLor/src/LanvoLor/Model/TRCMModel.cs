using EltaLin;
using LanvoLor.Base;
using LanvoLor.ViewModel;


namespace LanvoLor.Model
{
    /// <summary>
    /// TRCMModel
    /// </summary>
    public class TRCMModel : BaseModel
    {
        #region private property
        private int _ItemTRCMStatusValue = 0;
        /// <summary>
        /// Starts at 0, which is no member of the enum (Support_Show is 1), so until support is
        /// read the item shows greyed.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemTRCMSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        #endregion

        #region public property

        /// <summary>
        /// Item Remote Control Receiver value
        /// </summary>
        public int ItemTRCMStatusValue
        {
            get
            {
                return _ItemTRCMStatusValue;
            }
            set
            {
                if (_ItemTRCMStatusValue != value)
                {
                    _ItemTRCMStatusValue = value;
                    this.OnPropertyChanged("ItemTRCMStatusValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item Remote Control Receiver support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemTRCMSupport
        {
            get
            {
                return _ItemTRCMSupport;
            }
            set
            {
                if (_ItemTRCMSupport != value)
                {
                    _ItemTRCMSupport = value;
                    this.OnPropertyChanged("ItemTRCMSupport");
                }
            }
        }

        /// <summary>
        /// Item Remote Control Receiver reboot
        /// </summary>
        private EnumTrueFalse _ItemTRCMReboot;
        public EnumTrueFalse ItemTRCMReboot
        {
            get { return _ItemTRCMReboot; }
            set { _ItemTRCMReboot = value; }
        }

        #endregion

        #region Public Methods

        public TRCMModel()
        {
            this.ItemTRCMReboot = EnumTrueFalse.Enum_False;
        }
        #endregion
    }
}
