/*
 * Holds the bindable state for a page of keyboard-related settings. For each item it keeps a
 * user-selectable integer value and a support state from ENUM_COMMON_ITEM_SUPPORT, and several
 * items also carry a status enum, display strings or a reboot flag. Every notifying setter
 * compares against the stored value first, so an equal assignment does nothing; otherwise it
 * stores the value and passes its own property name as a string to OnPropertyChanged from
 * BaseModel. Only the integer ...Value setters also set ApplyButtonEnable on the shared
 * MainWindowViewModel.Instance, so a changed choice marks the main window as having something to
 * apply. The reboot flags and the mode list are plain properties that raise no notification.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.ViewModel;

namespace LanvoLor.Model
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly, unlike
    /// GeneralModel and HDDAcceleratorModel in the same namespace.
    /// </summary>
    class FunctionKeyModel : BaseModel
    {
        #region Item Member
        /// <summary>
        /// Starts at 0, and the setter acts only when a different integer arrives, so assigning 0
        /// again on load neither notifies nor enables Apply.
        /// </summary>
        private int _ItemFunctionKeysModeValue = 0;
        public int ItemFunctionKeysModeValue
        {
            get
            {
                return _ItemFunctionKeysModeValue;
            }
            set
            {
                // The inequality guard stops a repeated assignment of the same number, such as a
                // binding writing back the current selection, from flagging the Apply button.
                if (_ItemFunctionKeysModeValue != value)
                {
                    _ItemFunctionKeysModeValue = value;
                    // The name is a string literal, so renaming the property means renaming this
                    // string too, or notifications will carry a name that no longer exists.
                    OnPropertyChanged("ItemFunctionKeysModeValue");
                    // Sets the flag on the instance returned by MainWindowViewModel.Instance. Any
                    // differing assignment, whether from a binding or from code, turns it on, and
                    // nothing in this class turns it back off.
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Starts at the enum's zero member through default(...). GeneralModel and
        /// HDDAcceleratorModel instead start their support fields at Support_Hide.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemFunctionKeysModeSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        public ENUM_COMMON_ITEM_SUPPORT ItemFunctionKeysModeSupport
        {
            get
            {
                return _ItemFunctionKeysModeSupport;
            }
            set
            {
                // Support changes only notify and never touch ApplyButtonEnable, so updating an
                // item's support state does not count as a pending change.
                if (_ItemFunctionKeysModeSupport != value)
                {
                    _ItemFunctionKeysModeSupport = value;
                    OnPropertyChanged("ItemFunctionKeysModeSupport");
                }
            }
        }

        /// <summary>
        /// Created empty in the constructor, so it is non-null on a new instance. The setter raises
        /// no notification of its own, so replacing the whole collection is announced to no one,
        /// while adds and removes on the existing ObservableCollection raise its CollectionChanged
        /// event.
        /// </summary>
        private ObservableCollection<SettingModel> _ItemFunctionKeysModeList;
        public ObservableCollection<SettingModel> ItemFunctionKeysModeList
        {
            get { return _ItemFunctionKeysModeList; }
            set { _ItemFunctionKeysModeList = value; }
        }

        /// <summary>
        /// A plain field with no change check and no notification; the constructor sets it to
        /// Enum_False explicitly.
        /// </summary>
        private EnumTrueFalse _ItemFunctionKeysModeReboot;
        public EnumTrueFalse ItemFunctionKeysModeReboot
        {
            get { return _ItemFunctionKeysModeReboot; }
            set { _ItemFunctionKeysModeReboot = value; }
        }

        /// <summary>
        /// Same pattern as the mode value: it starts at 0, and a differing assignment both notifies
        /// and enables Apply.
        /// </summary>
        private int _ItemF12KeyValue = 0;
        public int ItemF12KeyValue
        {
            get
            {
                return _ItemF12KeyValue;
            }
            set
            {
                if (_ItemF12KeyValue != value)
                {
                    _ItemF12KeyValue = value;
                    OnPropertyChanged("ItemF12KeyValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Like the other support fields in this class, it starts at the enum's zero member and
        /// only notifies on change.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemF12KeySupport = default(ENUM_COMMON_ITEM_SUPPORT);
        public ENUM_COMMON_ITEM_SUPPORT ItemF12KeySupport
        {
            get
            {
                return _ItemF12KeySupport;
            }
            set
            {
                if (_ItemF12KeySupport != value)
                {
                    _ItemF12KeySupport = value;
                    OnPropertyChanged("ItemF12KeySupport");
                }
            }
        }

        /// <summary>
        /// A plain flag that raises no notification, initialised to Enum_False by the constructor.
        /// </summary>
        private EnumTrueFalse _ItemF12KeyReboot;
        public EnumTrueFalse ItemF12KeyReboot
        {
            get { return _ItemF12KeyReboot; }
            set { _ItemF12KeyReboot = value; }
        }

        /// <summary>
        /// This is the third and last item with a reboot flag. The items from the touch pad onward
        /// have a status property instead.
        /// </summary>
        private int _ItemToastNotificationValue = 0;
        public int ItemToastNotificationValue
        {
            get
            {
                return _ItemToastNotificationValue;
            }
            set
            {
                if (_ItemToastNotificationValue != value)
                {
                    _ItemToastNotificationValue = value;
                    OnPropertyChanged("ItemToastNotificationValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemToastNotificationSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        public ENUM_COMMON_ITEM_SUPPORT ItemToastNotificationSupport
        {
            get
            {
                return _ItemToastNotificationSupport;
            }
            set
            {
                if (_ItemToastNotificationSupport != value)
                {
                    _ItemToastNotificationSupport = value;
                    OnPropertyChanged("ItemToastNotificationSupport");
                }
            }
        }

        /// <summary>
        /// A plain flag like the other two reboot properties; the constructor gives it Enum_False.
        /// </summary>
        private EnumTrueFalse _ItemToastNotificationReboot;
        public EnumTrueFalse ItemToastNotificationReboot
        {
            get { return _ItemToastNotificationReboot; }
            set { _ItemToastNotificationReboot = value; }
        }

        /// <summary>
        /// Paired with ItemStatusTouchPadValue and ItemTouchPadSupport, whose names drop the Toast
        /// prefix. Only this integer enables Apply, and the status setter beside it only notifies.
        /// </summary>
        private int _ItemToastTouchPadValue = 0;
        public int ItemToastTouchPadValue
        {
            get
            {
                return _ItemToastTouchPadValue;
            }
            set
            {
                if (_ItemToastTouchPadValue != value)
                {
                    _ItemToastTouchPadValue = value;
                    OnPropertyChanged("ItemToastTouchPadValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// The touch pad, wireless, numeric and cursor statuses start at Item_Status_Off_Disable.
        /// None of the status setters enables Apply, so refreshing a status from code leaves the
        /// Apply state as it was.
        /// </summary>
        private ENUM_KEYBOARD_ITEM_STATUS_TYPE _ItemStatusTouchPadValue = ENUM_KEYBOARD_ITEM_STATUS_TYPE.Item_Status_Off_Disable;
        public ENUM_KEYBOARD_ITEM_STATUS_TYPE ItemStatusTouchPadValue
        {
            get
            {
                return _ItemStatusTouchPadValue;
            }
            set
            {
                if (_ItemStatusTouchPadValue != value)
                {
                    _ItemStatusTouchPadValue = value;
                    OnPropertyChanged("ItemStatusTouchPadValue");
                }
            }
        }

        /// <summary>
        /// Starts at the enum's zero member and only notifies, like every support property in this
        /// class.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemTouchPadSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        public ENUM_COMMON_ITEM_SUPPORT ItemTouchPadSupport
        {
            get
            {
                return _ItemTouchPadSupport;
            }
            set
            {
                if (_ItemTouchPadSupport != value)
                {
                    _ItemTouchPadSupport = value;
                    OnPropertyChanged("ItemTouchPadSupport");
                }
            }
        }

        /// <summary>
        /// Same value pattern: it starts at 0, and a changed integer notifies and sets
        /// ApplyButtonEnable.
        /// </summary>
        private int _ItemToastWirelessValue = 0;
        public int ItemToastWirelessValue
        {
            get
            {
                return _ItemToastWirelessValue;
            }
            set
            {
                if (_ItemToastWirelessValue != value)
                {
                    _ItemToastWirelessValue = value;
                    OnPropertyChanged("ItemToastWirelessValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Starts at Item_Status_Off_Disable and only notifies on change.
        /// </summary>
        private ENUM_KEYBOARD_ITEM_STATUS_TYPE _ItemStatusWirelessValue = ENUM_KEYBOARD_ITEM_STATUS_TYPE.Item_Status_Off_Disable;
        public ENUM_KEYBOARD_ITEM_STATUS_TYPE ItemStatusWirelessValue
        {
            get
            {
                return _ItemStatusWirelessValue;
            }
            set
            {
                if (_ItemStatusWirelessValue != value)
                {
                    _ItemStatusWirelessValue = value;
                    OnPropertyChanged("ItemStatusWirelessValue");
                }
            }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemWirelessSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        public ENUM_COMMON_ITEM_SUPPORT ItemWirelessSupport
        {
            get
            {
                return _ItemWirelessSupport;
            }
            set
            {
                if (_ItemWirelessSupport != value)
                {
                    _ItemWirelessSupport = value;
                    OnPropertyChanged("ItemWirelessSupport");
                }
            }
        }

        /// <summary>
        /// A changed integer notifies and enables Apply, while the backlight status below it only
        /// notifies.
        /// </summary>
        private int _ItemToastBacklightValue = 0;
        public int ItemToastBacklightValue
        {
            get
            {
                return _ItemToastBacklightValue;
            }
            set
            {
                if (_ItemToastBacklightValue != value)
                {
                    _ItemToastBacklightValue = value;
                    OnPropertyChanged("ItemToastBacklightValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// The only ENUM_KEYBOARD_ITEM_STATUS_TYPE field here that starts at Item_Status_Timer
        /// rather than Item_Status_Off_Disable.
        /// </summary>
        private ENUM_KEYBOARD_ITEM_STATUS_TYPE _ItemStatusBacklightValue = ENUM_KEYBOARD_ITEM_STATUS_TYPE.Item_Status_Timer;
        public ENUM_KEYBOARD_ITEM_STATUS_TYPE ItemStatusBacklightValue
        {
            get
            {
                return _ItemStatusBacklightValue;
            }
            set
            {
                if (_ItemStatusBacklightValue != value)
                {
                    _ItemStatusBacklightValue = value;
                    OnPropertyChanged("ItemStatusBacklightValue");
                }
            }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemBacklightSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        public ENUM_COMMON_ITEM_SUPPORT ItemBacklightSupport
        {
            get
            {
                return _ItemBacklightSupport;
            }
            set
            {
                if (_ItemBacklightSupport != value)
                {
                    _ItemBacklightSupport = value;
                    OnPropertyChanged("ItemBacklightSupport");
                }
            }
        }

        /// <summary>
        /// Same value pattern as the other items: it starts at 0, and a differing integer enables
        /// Apply.
        /// </summary>
        private int _ItemToastPowerPlanValue = 0;
        public int ItemToastPowerPlanValue
        {
            get
            {
                return _ItemToastPowerPlanValue;
            }
            set
            {
                if (_ItemToastPowerPlanValue != value)
                {
                    _ItemToastPowerPlanValue = value;
                    OnPropertyChanged("ItemToastPowerPlanValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Uses its own enum type, separate from the other status fields, and starts at that enum's
        /// zero member. The matching text is held in ItemStatusPowerPlanText, and the two setters
        /// do not keep each other in step.
        /// </summary>
        private ENUM_KEYBOARD_POWER_PLAN_STATUS_TYPE _ItemStatusPowerPlanValue = default(ENUM_KEYBOARD_POWER_PLAN_STATUS_TYPE);
        public ENUM_KEYBOARD_POWER_PLAN_STATUS_TYPE ItemStatusPowerPlanValue
        {
            get
            {
                return _ItemStatusPowerPlanValue;
            }
            set
            {
                if (_ItemStatusPowerPlanValue != value)
                {
                    _ItemStatusPowerPlanValue = value;
                    OnPropertyChanged("ItemStatusPowerPlanValue");
                }
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null. The != test compares string values, so
        /// assigning equal text raises nothing, while assigning null is stored and notified.
        /// </summary>
        private string _ItemStatusPowerPlanText = string.Empty;
        public string ItemStatusPowerPlanText
        {
            get { return _ItemStatusPowerPlanText; }
            set
            {
                if (_ItemStatusPowerPlanText != value)
                {
                    _ItemStatusPowerPlanText = value;
                    OnPropertyChanged("ItemStatusPowerPlanText");
                }
            }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemPowerPlanSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        public ENUM_COMMON_ITEM_SUPPORT ItemPowerPlanSupport
        {
            get
            {
                return _ItemPowerPlanSupport;
            }
            set
            {
                if (_ItemPowerPlanSupport != value)
                {
                    _ItemPowerPlanSupport = value;
                    OnPropertyChanged("ItemPowerPlanSupport");
                }
            }
        }

        /// <summary>
        /// A changed integer notifies and enables Apply; the cooling status, text and title below
        /// only notify.
        /// </summary>
        private int _ItemToastPowerCoolingValue = 0;
        public int ItemToastPowerCoolingValue
        {
            get
            {
                return _ItemToastPowerCoolingValue;
            }
            set
            {
                if (_ItemToastPowerCoolingValue != value)
                {
                    _ItemToastPowerCoolingValue = value;
                    OnPropertyChanged("ItemToastPowerCoolingValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Starts at UNKNOWN_MODE rather than the enum's default, and holds it until a status is
        /// assigned.
        /// </summary>
        private ENUM_KEYBOARD_POWER_COOLING_STATUS_TYPE _ItemStatusPowerCoolingValue = ENUM_KEYBOARD_POWER_COOLING_STATUS_TYPE.UNKNOWN_MODE;
        public ENUM_KEYBOARD_POWER_COOLING_STATUS_TYPE ItemStatusPowerCoolingValue
        {
            get
            {
                return _ItemStatusPowerCoolingValue;
            }
            set
            {
                if (_ItemStatusPowerCoolingValue != value)
                {
                    _ItemStatusPowerCoolingValue = value;
                    OnPropertyChanged("ItemStatusPowerCoolingValue");
                }
            }
        }

        /// <summary>
        /// The cooling item is the only one that carries both a text and a title string. Each
        /// starts empty and notifies only when its value changes.
        /// </summary>
        private string _ItemStatusPowerCoolingText = string.Empty;
        public string ItemStatusPowerCoolingText
        {
            get { return _ItemStatusPowerCoolingText; }
            set
            {
                if (_ItemStatusPowerCoolingText != value)
                {
                    _ItemStatusPowerCoolingText = value;
                    OnPropertyChanged("ItemStatusPowerCoolingText");
                }
            }
        }

        /// <summary>
        /// Set independently of ItemStatusPowerCoolingText; nothing here derives one string from
        /// the other or from the status enum.
        /// </summary>
        private string _ItemStatusPowerCoolingTitle = string.Empty;
        public string ItemStatusPowerCoolingTitle
        {
            get { return _ItemStatusPowerCoolingTitle; }
            set
            {
                if (_ItemStatusPowerCoolingTitle != value)
                {
                    _ItemStatusPowerCoolingTitle = value;
                    OnPropertyChanged("ItemStatusPowerCoolingTitle");
                }
            }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemPowerCoolingSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        public ENUM_COMMON_ITEM_SUPPORT ItemPowerCoolingSupport
        {
            get
            {
                return _ItemPowerCoolingSupport;
            }
            set
            {
                if (_ItemPowerCoolingSupport != value)
                {
                    _ItemPowerCoolingSupport = value;
                    OnPropertyChanged("ItemPowerCoolingSupport");
                }
            }
        }
      
        /// <summary>
        /// Same value pattern: it starts at 0, and a differing assignment notifies and enables
        /// Apply.
        /// </summary>
        private int _ItemToastNumericValue = 0;
        public int ItemToastNumericValue
        {
            get
            {
                return _ItemToastNumericValue;
            }
            set
            {
                if (_ItemToastNumericValue != value)
                {
                    _ItemToastNumericValue = value;
                    OnPropertyChanged("ItemToastNumericValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Starts at Item_Status_Off_Disable and only notifies.
        /// </summary>
        private ENUM_KEYBOARD_ITEM_STATUS_TYPE _ItemStatusNumericValue = ENUM_KEYBOARD_ITEM_STATUS_TYPE.Item_Status_Off_Disable;
        public ENUM_KEYBOARD_ITEM_STATUS_TYPE ItemStatusNumericValue
        {
            get
            {
                return _ItemStatusNumericValue;
            }
            set
            {
                if (_ItemStatusNumericValue != value)
                {
                    _ItemStatusNumericValue = value;
                    OnPropertyChanged("ItemStatusNumericValue");
                }
            }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemNumericSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        public ENUM_COMMON_ITEM_SUPPORT ItemNumericSupport
        {
            get
            {
                return _ItemNumericSupport;
            }
            set
            {
                if (_ItemNumericSupport != value)
                {
                    _ItemNumericSupport = value;
                    OnPropertyChanged("ItemNumericSupport");
                }
            }
        }

        /// <summary>
        /// The last item in the class, built in the same shape as the touch pad, wireless and
        /// numeric items: an integer that enables Apply, a status that only notifies, and a support
        /// state.
        /// </summary>
        private int _ItemToastCursorValue = 0;
        public int ItemToastCursorValue
        {
            get
            {
                return _ItemToastCursorValue;
            }
            set
            {
                if (_ItemToastCursorValue != value)
                {
                    _ItemToastCursorValue = value;
                    OnPropertyChanged("ItemToastCursorValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        private ENUM_KEYBOARD_ITEM_STATUS_TYPE _ItemStatusCursorValue = ENUM_KEYBOARD_ITEM_STATUS_TYPE.Item_Status_Off_Disable;
        public ENUM_KEYBOARD_ITEM_STATUS_TYPE ItemStatusCursorValue
        {
            get
            {
                return _ItemStatusCursorValue;
            }
            set
            {
                if (_ItemStatusCursorValue != value)
                {
                    _ItemStatusCursorValue = value;
                    OnPropertyChanged("ItemStatusCursorValue");
                }
            }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemCursorSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        public ENUM_COMMON_ITEM_SUPPORT ItemCursorSupport
        {
            get
            {
                return _ItemCursorSupport;
            }
            set
            {
                if (_ItemCursorSupport != value)
                {
                    _ItemCursorSupport = value;
                    OnPropertyChanged("ItemCursorSupport");
                }
            }
        }
       
        #endregion

        /// <summary>
        /// Sets the three reboot flags and creates the empty mode list. Every other member gets its
        /// starting value from a field initializer, so no notifying setter runs during construction
        /// and ApplyButtonEnable is not touched.
        /// </summary>
        public FunctionKeyModel()
        {
            // These assignments go through the plain setters, which raise no notification.
            ItemFunctionKeysModeReboot = EnumTrueFalse.Enum_False;
            ItemFunctionKeysModeList = new ObservableCollection<SettingModel>();
            ItemF12KeyReboot = EnumTrueFalse.Enum_False;            
            ItemToastNotificationReboot = EnumTrueFalse.Enum_False;            
        }
    }
}
