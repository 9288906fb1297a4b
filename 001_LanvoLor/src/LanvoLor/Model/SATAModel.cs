/*
 * Holds the SATA and eSATA controller settings as bindable properties. The two integer values
 * raise change notification and turn on the main window's apply button when they change. The
 * support properties only raise notification. The reboot flags are plain properties with no
 * notification.
 */
using System.Collections.Generic;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.ViewModel;

namespace LanvoLor.Model
{
    public class SATAModel : BaseModel
    {
        #region ESATA COntroller

        private int _ItemESATAValue = 0;
        public int ItemESATAValue
        {
            get
            {
                return _ItemESATAValue;
            }
            set
            {
                // The guard skips assignments of the current value, so setting the same value
                // again does not enable apply.
                if (_ItemESATAValue != value)
                {
                    _ItemESATAValue = value;
                    this.OnPropertyChanged("ItemESATAValue");
                    // This sets ApplyButtonEnable on the shared MainWindowViewModel instance, so
                    // any edit to this value enables apply. Nothing in this class sets it back to
                    // false.
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Starts as Support_Show. Unlike the value properties, a change here does not touch the
        /// apply button.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemESATASupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
        public ENUM_COMMON_ITEM_SUPPORT ItemESATASupport
        {
            get
            {
                return _ItemESATASupport;
            }
            set
            {
                if (_ItemESATASupport != value)
                {
                    _ItemESATASupport = value;
                    this.OnPropertyChanged("ItemESATASupport");
                }
            }
        }
        /// <summary>
        /// Has no change notification, so bound views do not see later assignments.
        /// </summary>
        public EnumTrueFalse ItemESATAReboot { get; set; } 
        #endregion

        #region SATAController
        private ENUM_COMMON_ITEM_SUPPORT _ItemSATAInterfaceSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
        public ENUM_COMMON_ITEM_SUPPORT ItemSATAInterfaceSupport
        {
            get
            {
                return _ItemSATAInterfaceSupport;
            }
            set
            {
                if (_ItemSATAInterfaceSupport != value)
                {
                    _ItemSATAInterfaceSupport = value;
                    this.OnPropertyChanged("ItemSATAInterfaceSupport");
                }
            }

        }

        /// <summary>
        /// Item List
        /// </summary>
        public List<SettingModel> ItemSATAInterfaceList { get; set; }
        private int _ItemSATAInterfaceValue = 0;
        public int ItemSATAInterfaceValue
        {
            get
            {
                return _ItemSATAInterfaceValue;
            }
            set
            {
                if (_ItemSATAInterfaceValue != value)
                {
                    _ItemSATAInterfaceValue = value;
                    this.OnPropertyChanged("ItemSATAInterfaceValue");
                    // Enables apply in the same way as ItemESATAValue.
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        public EnumTrueFalse ItemSATAInterfaceReboot { get; set; }

        #endregion

        public SATAModel()
        {
            this.ItemESATAReboot = EnumTrueFalse.Enum_False;
            this.ItemSATAInterfaceReboot = EnumTrueFalse.Enum_False;
            // The list starts empty rather than null, so callers can add items without a null
            // check.
            this.ItemSATAInterfaceList = new List<SettingModel>();
        }
    }
}
