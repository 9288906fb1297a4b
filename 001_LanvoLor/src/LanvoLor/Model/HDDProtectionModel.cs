/*
 * Holds the hard-disk-protection settings page as bindable properties. Each setting has an integer
 * or boolean value and an ENUM_COMMON_ITEM_SUPPORT state, and most also have an EnumTrueFalse
 * reboot flag. Value setters ignore a value equal to the current one. On a real change they store
 * it, call OnPropertyChanged with the property's name and set ApplyButtonEnable on the shared
 * MainWindowViewModel.Instance, while support setters only store and notify. The three detection
 * values also refresh a paired text property through GetLevelByValue, which reads captions that
 * the constructor loads once from application resources.
 */
using System;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.ViewModel;


namespace LanvoLor.Model
{
    /// <summary>
    /// HDDProtectionModel
    /// </summary>
    public class HDDProtectionModel : BaseModel
    {
        #region private property
        /// <summary>
        /// Every support field starts at Support_Hide and every plain value at zero, so each
        /// support property reads Support_Hide until something assigns it.
        /// </summary>
        private int _ItemHDDProtectionValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemHDDProtectionSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        private int _ItemHDDProtectionMessageValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemHDDProtectionMessageSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        private int _ItemDisplayIconValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemDisplayIconSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        private ENUM_COMMON_ITEM_SUPPORT _ItemDetectionLevelTitleSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        private ENUM_COMMON_ITEM_SUPPORT _ItemDetectionBatterySupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        /// <summary>
        /// Detection values start at -1 instead of 0. Any first assignment other than -1, including
        /// 0, therefore counts as a change: it runs the setter, fills the text and sets
        /// ApplyButtonEnable.
        /// </summary>
        private int _ItemDetectionBatteryValue = -1;
        /// <summary>
        /// Starts empty, which is also what GetLevelByValue returns for an unrecognized level.
        /// Assigning an unrecognized level first therefore leaves the text equal and raises no text
        /// notification.
        /// </summary>
        private string _ItemDetectionBatteryText = string.Empty;
        private ENUM_COMMON_ITEM_SUPPORT _ItemDetectionACSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        private int _ItemDetectionACValue = -1;
        private string _ItemDetectionACText = string.Empty;
        private ENUM_COMMON_ITEM_SUPPORT _ItemDetectionTabletSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        private int _ItemDetectionTabletValue = -1;
        private string _ItemDetectionTabletText = string.Empty;
        private ENUM_COMMON_ITEM_SUPPORT _ItemRaisedLevelTitleSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        /// <summary>
        /// The raised-level options are booleans rather than integers and start false, so only an
        /// assignment of true changes them at first.
        /// </summary>
        private bool _ItemRaisedACDisconnectedValue = false;
        private ENUM_COMMON_ITEM_SUPPORT _ItemRaisedACDisconnectedSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        private bool _ItemRaisedLidClosedValue = false;
        private ENUM_COMMON_ITEM_SUPPORT _ItemRaisedLidClosedSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        private ENUM_COMMON_ITEM_SUPPORT _ItemButton3DViewerSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        /// <summary>
        /// Captions for the four detection levels. Only the constructor assigns them, so later
        /// changes to those application resources do not reach an existing instance.
        /// </summary>
        private string _strDetectionLevelClosed = string.Empty;
        private string _strDetectionLevelOne = string.Empty;
        private string _strDetectionLevelTwo = string.Empty;
        private string _strDetectionLevelThree = string.Empty;
        #endregion

        #region public property

        /// <summary>
        /// Item HDD Protection value
        /// </summary>
        public int ItemHDDProtectionValue
        {
            get
            {
                return _ItemHDDProtectionValue;
            }
            set
            {
                // The equality guard means assigning the current value does nothing: setting 2
                // twice notifies and sets ApplyButtonEnable only on the first assignment.
                if (_ItemHDDProtectionValue != value)
                {
                    _ItemHDDProtectionValue = value;
                    this.OnPropertyChanged("ItemHDDProtectionValue");
                    // Only the value setters set this flag. Assigning any support state or reboot
                    // flag never touches it.
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item HDD Protection support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemHDDProtectionSupport
        {
            get
            {
                return _ItemHDDProtectionSupport;
            }
            set
            {
                // A support change calls OnPropertyChanged but leaves ApplyButtonEnable alone,
                // unlike the value setter above.
                if (_ItemHDDProtectionSupport != value)
                {
                    _ItemHDDProtectionSupport = value;
                    this.OnPropertyChanged("ItemHDDProtectionSupport");
                }
            }
        }

        /// <summary>
        /// Item HDD Protection reboot
        /// </summary>
        private EnumTrueFalse _ItemHDDProtectionReboot;
        /// <summary>
        /// Plain pass-through with no equality check, so assigning it calls no OnPropertyChanged
        /// and does not set ApplyButtonEnable. The constructor starts it at Enum_False.
        /// </summary>
        public EnumTrueFalse ItemHDDProtectionReboot
        {
            get { return _ItemHDDProtectionReboot; }
            set { _ItemHDDProtectionReboot = value; }
        }

        #endregion

        #region public property

        /// <summary>
        /// Item HDDProtectionMessage value
        /// </summary>
        public int ItemHDDProtectionMessageValue
        {
            get
            {
                return _ItemHDDProtectionMessageValue;
            }
            set
            {
                // Same guard, notify and ApplyButtonEnable sequence as ItemHDDProtectionValue, so
                // an unchanged value is ignored.
                if (_ItemHDDProtectionMessageValue != value)
                {
                    _ItemHDDProtectionMessageValue = value;
                    this.OnPropertyChanged("ItemHDDProtectionMessageValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item HDDProtectionMessage support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemHDDProtectionMessageSupport
        {
            get
            {
                return _ItemHDDProtectionMessageSupport;
            }
            set
            {
                if (_ItemHDDProtectionMessageSupport != value)
                {
                    _ItemHDDProtectionMessageSupport = value;
                    this.OnPropertyChanged("ItemHDDProtectionMessageSupport");
                }
            }
        }

        /// <summary>
        /// Item HDDProtectionMessage reboot
        /// </summary>
        private EnumTrueFalse _ItemHDDProtectionMessageReboot;
        public EnumTrueFalse ItemHDDProtectionMessageReboot
        {
            get { return _ItemHDDProtectionMessageReboot; }
            set { _ItemHDDProtectionMessageReboot = value; }
        }

        #endregion

        #region public property

        /// <summary>
        /// Item DisplayIcon value
        /// </summary>
        public int ItemDisplayIconValue
        {
            get
            {
                return _ItemDisplayIconValue;
            }
            set
            {
                // The display icon value follows the same rule: only a differing integer is stored
                // and reported.
                if (_ItemDisplayIconValue != value)
                {
                    _ItemDisplayIconValue = value;
                    this.OnPropertyChanged("ItemDisplayIconValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item DisplayIcon support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemDisplayIconSupport
        {
            get
            {
                return _ItemDisplayIconSupport;
            }
            set
            {
                if (_ItemDisplayIconSupport != value)
                {
                    _ItemDisplayIconSupport = value;
                    this.OnPropertyChanged("ItemDisplayIconSupport");
                }
            }
        }

        /// <summary>
        /// Item DisplayIcon reboot
        /// </summary>
        private EnumTrueFalse _ItemDisplayIconReboot;
        public EnumTrueFalse ItemDisplayIconReboot
        {
            get { return _ItemDisplayIconReboot; }
            set { _ItemDisplayIconReboot = value; }
        }

        #endregion

        #region public property

        /// <summary>
        /// Item Detection Level Title support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemDetectionLevelTitleSupport
        {
            get
            {
                return _ItemDetectionLevelTitleSupport;
            }
            set
            {
                // The title has only a support state, with no value or reboot flag, so nothing
                // here affects ApplyButtonEnable.
                if (_ItemDetectionLevelTitleSupport != value)
                {
                    _ItemDetectionLevelTitleSupport = value;
                    this.OnPropertyChanged("ItemDetectionLevelTitleSupport");
                }
            }
        }

        #endregion

        #region public property

        /// <summary>
        /// Item Detection Battery support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemDetectionBatterySupport
        {
            get
            {
                return _ItemDetectionBatterySupport;
            }
            set
            {
                if (_ItemDetectionBatterySupport != value)
                {
                    _ItemDetectionBatterySupport = value;
                    this.OnPropertyChanged("ItemDetectionBatterySupport");
                }
            }
        }

        /// <summary>
        /// Item Detection Battery value
        /// </summary>
        public int ItemDetectionBatteryValue
        {
            get
            {
                return _ItemDetectionBatteryValue;
            }
            set
            {
                // On a change the text is recomputed before the value's own notification. A
                // listener reacting to ItemDetectionBatteryValue therefore already finds the
                // matching text. Example: assigning (int)HDD_Protection_Level_One stores it, sets
                // the text to the HDD_Detection_Level_One caption, notifies
                // ItemDetectionBatteryText and then ItemDetectionBatteryValue, and finally sets
                // ApplyButtonEnable.
                if (_ItemDetectionBatteryValue != value)
                {
                    _ItemDetectionBatteryValue = value;
                    // A number matching none of the four level members yields string.Empty, so an
                    // out-of-range value clears the text instead of leaving the previous caption.
                    this.ItemDetectionBatteryText = GetLevelByValue(value);
                    this.OnPropertyChanged("ItemDetectionBatteryValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Display text derived from ItemDetectionBatteryValue. Assigning it directly changes only
        /// the text and never the value or ApplyButtonEnable.
        /// </summary>
        public string ItemDetectionBatteryText
        {
            get { return _ItemDetectionBatteryText; }
            set
            {
                // Compared with the stored field's Equals, so text equal to the current text, such
                // as two levels whose captions are the same string, raises no notification.
                if (_ItemDetectionBatteryText.Equals(value) == false)
                {
                    _ItemDetectionBatteryText = value;
                    this.OnPropertyChanged("ItemDetectionBatteryText");
                }
            }
        }


        /// <summary>
        /// Item Detection Battery reboot
        /// </summary>
        private EnumTrueFalse _ItemDetectionBatteryReboot;
        public EnumTrueFalse ItemDetectionBatteryReboot
        {
            get { return _ItemDetectionBatteryReboot; }
            set { _ItemDetectionBatteryReboot = value; }
        }

        #endregion

        #region public property

        /// <summary>
        /// Item Detection AC support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemDetectionACSupport
        {
            get
            {
                return _ItemDetectionACSupport;
            }
            set
            {
                if (_ItemDetectionACSupport != value)
                {
                    _ItemDetectionACSupport = value;
                    this.OnPropertyChanged("ItemDetectionACSupport");
                }
            }
        }

        /// <summary>
        /// Item Detection AC value
        /// </summary>
        public int ItemDetectionACValue
        {
            get
            {
                return _ItemDetectionACValue;
            }
            set
            {
                // Same sequence as the battery value: the text is updated first, then the value is
                // reported, then ApplyButtonEnable is set.
                if (_ItemDetectionACValue != value)
                {
                    _ItemDetectionACValue = value;
                    // An unrecognized AC level clears ItemDetectionACText to string.Empty through
                    // GetLevelByValue.
                    this.ItemDetectionACText = GetLevelByValue(value);
                    this.OnPropertyChanged("ItemDetectionACValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        public string ItemDetectionACText
        {
            get { return _ItemDetectionACText; }
            set
            {
                // Equal text is ignored, so reassigning the same level's caption raises no
                // notification.
                if (_ItemDetectionACText.Equals(value) == false)
                {
                    _ItemDetectionACText = value;
                    this.OnPropertyChanged("ItemDetectionACText");
                }
            }
        }

        /// <summary>
        /// Item Detection AC reboot
        /// </summary>
        private EnumTrueFalse _ItemDetectionACReboot;
        public EnumTrueFalse ItemDetectionACReboot
        {
            get { return _ItemDetectionACReboot; }
            set { _ItemDetectionACReboot = value; }
        }

        #endregion

        #region public property

        /// <summary>
        /// Item Detection Tablet support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemDetectionTabletSupport
        {
            get
            {
                return _ItemDetectionTabletSupport;
            }
            set
            {
                if (_ItemDetectionTabletSupport != value)
                {
                    _ItemDetectionTabletSupport = value;
                    this.OnPropertyChanged("ItemDetectionTabletSupport");
                }
            }
        }

        /// <summary>
        /// Item Detection Tablet value
        /// </summary>
        public int ItemDetectionTabletValue
        {
            get
            {
                return _ItemDetectionTabletValue;
            }
            set
            {
                if (_ItemDetectionTabletValue != value)
                {
                    _ItemDetectionTabletValue = value;
                    // The tablet value follows the same text-first order as the battery and AC
                    // values.
                    this.ItemDetectionTabletText = GetLevelByValue(value);    
                    this.OnPropertyChanged("ItemDetectionTabletValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        public string ItemDetectionTabletText
        {
            get { return _ItemDetectionTabletText; }
            set
            {
                // Notifies only when the tablet caption actually differs from the stored one.
                if (_ItemDetectionTabletText.Equals(value) == false)
                {
                    _ItemDetectionTabletText = value;
                    this.OnPropertyChanged("ItemDetectionTabletText");
                }
            }
        }

        /// <summary>
        /// Item Detection Tablet reboot
        /// </summary>
        private EnumTrueFalse _ItemDetectionTabletReboot;
        public EnumTrueFalse ItemDetectionTabletReboot
        {
            get { return _ItemDetectionTabletReboot; }
            set { _ItemDetectionTabletReboot = value; }
        }

        #endregion

        #region public property

        /// <summary>
        /// Item Raised Level Title support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemRaisedLevelTitleSupport
        {
            get
            {
                return _ItemRaisedLevelTitleSupport;
            }
            set
            {
                if (_ItemRaisedLevelTitleSupport != value)
                {
                    _ItemRaisedLevelTitleSupport = value;
                    this.OnPropertyChanged("ItemRaisedLevelTitleSupport");
                }
            }
        }

        #endregion

        #region public property

        /// <summary>
        /// Item Raised AC Disconnected value
        /// </summary>
        public bool ItemRaisedACDisconnectedValue
        {
            get
            {
                return _ItemRaisedACDisconnectedValue;
            }
            set
            {
                // The boolean raised options use the same equality guard, notification and
                // ApplyButtonEnable flag as the integer values.
                if (_ItemRaisedACDisconnectedValue != value)
                {
                    _ItemRaisedACDisconnectedValue = value;
                    this.OnPropertyChanged("ItemRaisedACDisconnectedValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        #region public property

        /// <summary>
        /// Item Raised AC Disconnected support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemRaisedACDisconnectedSupport
        {
            get
            {
                return _ItemRaisedACDisconnectedSupport;
            }
            set
            {
                if (_ItemRaisedACDisconnectedSupport != value)
                {
                    _ItemRaisedACDisconnectedSupport = value;
                    this.OnPropertyChanged("ItemRaisedACDisconnectedSupport");
                }
            }
        }

        /// <summary>
        /// Item Raised AC Disconnected reboot
        /// </summary>
        private EnumTrueFalse _ItemRaisedACDisconnectedReboot;
        /// <summary>
        /// Pass-through reboot flag with no notification, initialised to Enum_False by the
        /// constructor.
        /// </summary>
        public EnumTrueFalse ItemRaisedACDisconnectedReboot
        {
            get { return _ItemRaisedACDisconnectedReboot; }
            set { _ItemRaisedACDisconnectedReboot = value; }
        }

        #endregion

        #endregion

        #region public property

        /// <summary>
        /// Item Raised Lid Closed value
        /// </summary>
        public bool ItemRaisedLidClosedValue
        {
            get
            {
                return _ItemRaisedLidClosedValue;
            }
            set
            {
                // Setting the lid-closed option to its current value does nothing, matching the
                // AC-disconnected option.
                if (_ItemRaisedLidClosedValue != value)
                {
                    _ItemRaisedLidClosedValue = value;
                    this.OnPropertyChanged("ItemRaisedLidClosedValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item Raised Lid Closed support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemRaisedLidClosedSupport
        {
            get
            {
                return _ItemRaisedLidClosedSupport;
            }
            set
            {
                if (_ItemRaisedLidClosedSupport != value)
                {
                    _ItemRaisedLidClosedSupport = value;
                    this.OnPropertyChanged("ItemRaisedLidClosedSupport");
                }
            }
        }

        /// <summary>
        /// Item Raised Lid Closed reboot
        /// </summary>
        private EnumTrueFalse _ItemRaisedLidClosedReboot;
        public EnumTrueFalse ItemRaisedLidClosedReboot
        {
            get { return _ItemRaisedLidClosedReboot; }
            set { _ItemRaisedLidClosedReboot = value; }
        }

        #endregion

        #region public property
        /// <summary>
        /// The 3D viewer button has only a support state: no value, reboot flag or
        /// ApplyButtonEnable effect.
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemButton3DViewerSupport
        {
            get
            {
                return _ItemButton3DViewerSupport;
            }
            set
            {
                if (_ItemButton3DViewerSupport != value)
                {
                    _ItemButton3DViewerSupport = value;
                    this.OnPropertyChanged("ItemButton3DViewerSupport");
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Sets all eight reboot flags to Enum_False, then loads the four level captions. The flags
        /// are assigned through their pass-through setters, so no notification is raised here.
        /// </summary>
        public HDDProtectionModel()
        {
            this.ItemHDDProtectionReboot = EnumTrueFalse.Enum_False;
            this.ItemHDDProtectionMessageReboot = EnumTrueFalse.Enum_False;
            this.ItemDisplayIconReboot = EnumTrueFalse.Enum_False;
            this.ItemDetectionBatteryReboot = EnumTrueFalse.Enum_False;
            this.ItemDetectionACReboot = EnumTrueFalse.Enum_False;
            this.ItemDetectionTabletReboot = EnumTrueFalse.Enum_False;
            this.ItemRaisedACDisconnectedReboot = EnumTrueFalse.Enum_False;
            this.ItemRaisedLidClosedReboot = EnumTrueFalse.Enum_False;
            // Used without a null check, so construction needs a running WPF Application object.
            System.Windows.Application curApp = System.Windows.Application.Current;

            // FindResource throws when the key is not found in the application's resources. The
            // (string) cast throws if the resource is not a string, so each of the four keys must
            // resolve to a string.
            _strDetectionLevelClosed = (string)curApp.FindResource("HDD_Detection_Level_Closed");
            _strDetectionLevelOne = (string)curApp.FindResource("HDD_Detection_Level_One");
            _strDetectionLevelTwo = (string)curApp.FindResource("HDD_Detection_Level_Two");
            _strDetectionLevelThree = (string)curApp.FindResource("HDD_Detection_Level_Three");
        }

        /// <summary>
        /// Maps a raw detection number to its caption by matching it against the
        /// ENUM_HDD_PROTECTION_DETECTION_LEVEL members cast to int. Callers can therefore pass the
        /// stored int directly, and no input throws.
        /// </summary>
        private string GetLevelByValue(int level)
        {
            switch (level)
            {
                // The case labels cast the enum members to int because the switch is over the
                // integer parameter, not the enum.
                case (int)ENUM_HDD_PROTECTION_DETECTION_LEVEL.HDD_Protection_Level_Off:
                    return _strDetectionLevelClosed;
                case (int)ENUM_HDD_PROTECTION_DETECTION_LEVEL.HDD_Protection_Level_One:
                    return _strDetectionLevelOne;
                case (int)ENUM_HDD_PROTECTION_DETECTION_LEVEL.HDD_Protection_Level_Two:
                    return _strDetectionLevelTwo;
                case (int)ENUM_HDD_PROTECTION_DETECTION_LEVEL.HDD_Protection_Level_Three:
                    return _strDetectionLevelThree;
            }
            // The fallback for any number that is none of the four members. The text setters store
            // this empty string like any caption.
            return string.Empty;
        }

        #endregion
    }
}
