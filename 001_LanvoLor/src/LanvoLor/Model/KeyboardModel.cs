/*
 * Holds keyboard settings as bindable properties: integer values for wake-up on keyboard, keyboard
 * battery, dock station and KBB level, each with an ENUM_COMMON_ITEM_SUPPORT state. Value setters
 * act only on a real change; they then call OnPropertyChanged and set ApplyButtonEnable on
 * MainWindowViewModel.Instance. Support setters only notify. Only wake-up has a reboot flag, and
 * the constructor creates an empty ItemKBBLevelList so that property is non-null from the start.
 */
using System.Collections.ObjectModel;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.ViewModel;


namespace LanvoLor.Model
{
    /// <summary>
    /// KeyboardModel
    /// </summary>
    public class KeyboardModel : BaseModel
    {
        #region private property
        private int _ItemWakeupOnKeyboardValue = 0;
        /// <summary>
        /// Support fields start at default(ENUM_COMMON_ITEM_SUPPORT), the enum's zero value,
        /// instead of naming a member explicitly.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemWakeupOnKeyboardSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        private int _ItemKeyboardBatteryValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemKeyboardBatterySupport = default(ENUM_COMMON_ITEM_SUPPORT);
        private int _ItemKeyboardDockStationValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemKeyboardDockStationSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        /// <summary>
        /// There is no support property named after the KBB level; the KBB support state is
        /// ItemKBBControlSupport.
        /// </summary>
        private int _ItemKBBLevelValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemKBBControlSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        #endregion

        #region public property

        /// <summary>
        /// Item Wake-up on Keyboard value
        /// </summary>
        public int ItemWakeupOnKeyboardValue
        {
            get
            {
                return _ItemWakeupOnKeyboardValue;
            }
            set
            {
                // An equal value is ignored, so reassigning the current setting neither notifies
                // nor sets ApplyButtonEnable.
                if (_ItemWakeupOnKeyboardValue != value)
                {
                    _ItemWakeupOnKeyboardValue = value;
                    this.OnPropertyChanged("ItemWakeupOnKeyboardValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item Wake-up on Keyboard support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemWakeupOnKeyboardSupport
        {
            get
            {
                return _ItemWakeupOnKeyboardSupport;
            }
            set
            {
                // A support change only notifies and leaves ApplyButtonEnable unchanged.
                if (_ItemWakeupOnKeyboardSupport != value)
                {
                    _ItemWakeupOnKeyboardSupport = value;
                    this.OnPropertyChanged("ItemWakeupOnKeyboardSupport");
                }
            }
        }

        /// <summary>
        /// Item Wake-up on Keyboard reboot
        /// </summary>
        private EnumTrueFalse _ItemWakeupOnKeyboardReboot;
        /// <summary>
        /// Pass-through flag with no notification, set to Enum_False in the constructor. It is the
        /// only reboot flag in this model.
        /// </summary>
        public EnumTrueFalse ItemWakeupOnKeyboardReboot
        {
            get { return _ItemWakeupOnKeyboardReboot; }
            set { _ItemWakeupOnKeyboardReboot = value; }
        }

        #endregion

        #region public property

        /// <summary>
        /// Item Keyboard Battery value
        /// </summary>
        public int ItemKeyboardBatteryValue
        {
            get
            {
                return _ItemKeyboardBatteryValue;
            }
            set
            {
                // The battery value follows the same guard, notify and ApplyButtonEnable sequence
                // as the wake-up value.
                if (_ItemKeyboardBatteryValue != value)
                {
                    _ItemKeyboardBatteryValue = value;
                    this.OnPropertyChanged("ItemKeyboardBatteryValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item Keyboard Battery support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemKeyboardBatterySupport
        {
            get
            {
                return _ItemKeyboardBatterySupport;
            }
            set
            {
                if (_ItemKeyboardBatterySupport != value)
                {
                    _ItemKeyboardBatterySupport = value;
                    this.OnPropertyChanged("ItemKeyboardBatterySupport");
                }
            }
        }

        #endregion

        #region public property

        /// <summary>
        /// Item Keyboard Dock Station value
        /// </summary>
        public int ItemKeyboardDockStationValue
        {
            get
            {
                return _ItemKeyboardDockStationValue;
            }
            set
            {
                // The dock station value follows the same pattern, with no reboot flag.
                if (_ItemKeyboardDockStationValue != value)
                {
                    _ItemKeyboardDockStationValue = value;
                    this.OnPropertyChanged("ItemKeyboardDockStationValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item Keyboard Dock Station support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemKeyboardDockStationSupport
        {
            get
            {
                return _ItemKeyboardDockStationSupport;
            }
            set
            {
                if (_ItemKeyboardDockStationSupport != value)
                {
                    _ItemKeyboardDockStationSupport = value;
                    this.OnPropertyChanged("ItemKeyboardDockStationSupport");
                }
            }
        }

        #endregion

        #region public property

        /// <summary>
        /// Item KBB Level value
        /// </summary>
        public int ItemKBBLevelValue
        {
            get
            {
                return _ItemKBBLevelValue;
            }
            set
            {
                // Any int is stored. Nothing here checks it against the entries of
                // ItemKBBLevelList.
                if (_ItemKBBLevelValue != value)
                {
                    _ItemKBBLevelValue = value;
                    this.OnPropertyChanged("ItemKBBLevelValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item KBB Control support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemKBBControlSupport
        {
            get
            {
                return _ItemKBBControlSupport;
            }
            set
            {
                if (_ItemKBBControlSupport != value)
                {
                    _ItemKBBControlSupport = value;
                    this.OnPropertyChanged("ItemKBBControlSupport");
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Initialises the reboot flag and the list. Until the list property is reassigned, callers
        /// can add to it without a null check.
        /// </summary>
        public KeyboardModel()
        {
            this.ItemWakeupOnKeyboardReboot = EnumTrueFalse.Enum_False;
            this.ItemKBBLevelList = new ObservableCollection<SettingModel>();
        }
        #endregion

        #region ItemKBBLevelList
        /// <summary>
        /// ItemKBBLevelList
        /// </summary>        
        private ObservableCollection<SettingModel> _ItemKBBLevelList;
        /// <summary>
        /// Replacing the collection calls no OnPropertyChanged. Changes made inside the existing
        /// ObservableCollection still raise its own collection-change events.
        /// </summary>
        public ObservableCollection<SettingModel> ItemKBBLevelList
        {
            get { return _ItemKBBLevelList; }
            set { _ItemKBBLevelList = value; }
        }
        #endregion

    }
}
