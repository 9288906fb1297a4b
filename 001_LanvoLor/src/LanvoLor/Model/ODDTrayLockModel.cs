/*
 * Holds the ODD tray-lock settings: an enable value, a selected list value, a support state, a
 * reboot flag and a SettingModel collection. Both integer setters act only on a real change, then
 * call OnPropertyChanged and set ApplyButtonEnable on MainWindowViewModel.Instance. The support
 * setter only notifies.
 */
using System.Collections.ObjectModel;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.ViewModel;


namespace LanvoLor.Model
{
    /// <summary>
    /// ODDTrayLockModel
    /// </summary>
    public class ODDTrayLockModel : BaseModel
    {
        #region private property
        private int _ItemODDTrayLockEnableValue = 0;
        private int _ItemODDTrayLockListValue = 0;
        /// <summary>
        /// Unlike the other integer fields, the support state starts at an explicit Support_Hide.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemODDTrayLockSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        #endregion

        #region public property

        /// <summary>
        /// Item ODD Tray Lock Enable value
        /// </summary>
        public int ItemODDTrayLockEnableValue
        {
            get
            {
                return _ItemODDTrayLockEnableValue;
            }
            set
            {
                // An equal value is ignored. Changing the enable value does not reset or otherwise
                // touch ItemODDTrayLockListValue.
                if (_ItemODDTrayLockEnableValue != value)
                {
                    _ItemODDTrayLockEnableValue = value;
                    this.OnPropertyChanged("ItemODDTrayLockEnableValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item ODD Tray Lock value
        /// </summary>
        public int ItemODDTrayLockListValue
        {
            get
            {
                return _ItemODDTrayLockListValue;
            }
            set
            {
                // Any int is stored. Nothing checks it against the number of entries in
                // ItemODDTrayLockList, and an unchanged selection leaves ApplyButtonEnable alone.
                if (_ItemODDTrayLockListValue != value)
                {
                    _ItemODDTrayLockListValue = value;
                    this.OnPropertyChanged("ItemODDTrayLockListValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item ODD Tray Lock support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemODDTrayLockSupport
        {
            get
            {
                return _ItemODDTrayLockSupport;
            }
            set
            {
                // A support change notifies only and never sets ApplyButtonEnable.
                if (_ItemODDTrayLockSupport != value)
                {
                    _ItemODDTrayLockSupport = value;
                    this.OnPropertyChanged("ItemODDTrayLockSupport");
                }
            }
        }

        /// <summary>
        /// Item ODD Tray Lock reboot
        /// </summary>
        private EnumTrueFalse _ItemODDTrayLockReboot;
        public EnumTrueFalse ItemODDTrayLockReboot
        {
            get { return _ItemODDTrayLockReboot; }
            set { _ItemODDTrayLockReboot = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates the empty list and sets the reboot flag to Enum_False. Neither assignment raises
        /// a notification.
        /// </summary>
        public ODDTrayLockModel()
        {
            this.ItemODDTrayLockList = new ObservableCollection<SettingModel>();
            this.ItemODDTrayLockReboot = EnumTrueFalse.Enum_False;
        }
        #endregion

        #region ItemODDTrayLockList
        /// <summary>
        /// ItemODDTrayLockList
        /// </summary>        
        private ObservableCollection<SettingModel> _ItemODDTrayLockList;
        /// <summary>
        /// Replacing the collection calls no OnPropertyChanged. Edits made inside the existing
        /// ObservableCollection raise its own collection-change events.
        /// </summary>
        public ObservableCollection<SettingModel> ItemODDTrayLockList
        {
            get { return _ItemODDTrayLockList; }
            set { _ItemODDTrayLockList = value; }
        }
        #endregion
    }
}
