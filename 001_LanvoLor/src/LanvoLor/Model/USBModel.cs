/*
 * Holds three USB settings (Legacy USB Support, the internal USB 3.0 controller and the System ON
 * CDP charge mode), each as an int value, a support state and a reboot flag. Value setters raise
 * PropertyChanged through BaseModel and set the shared Apply flag on MainWindowViewModel.Instance,
 * but only when the new value differs from the stored one. Support setters notify without touching
 * Apply, and reboot flags do neither. A value setter cannot tell an edit in the view from an
 * assignment made while loading, so any assignment that changes a value turns Apply on, whoever
 * makes it.
 */
using EltaLin;
using LanvoLor.Base;
using LanvoLor.ViewModel;


namespace LanvoLor.Model
{
    /// <summary>
    /// USBModel
    /// </summary>
    public class USBModel : BaseModel
    {
        #region private property
        /// <summary>
        /// Values start at 0 and hold whatever int the view or a loader assigns; the model itself
        /// checks no range.
        /// </summary>
        private int _ItemLegacyUSBValue = 0;
        /// <summary>
        /// default(ENUM_COMMON_ITEM_SUPPORT) is the enum's zero value, the same starting point the
        /// other models give their support fields.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemLegacyUSBSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        private int _ItemInternalUSB30Value = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemInternalUSB30Support = default(ENUM_COMMON_ITEM_SUPPORT);
        private int _ItemSystemOnCDPChargeValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemSystemOnCDPChargeSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        #endregion

        #region public property

        /// <summary>
        /// Item Legacy USB Support value
        /// </summary>
        public int ItemLegacyUSBValue
        {
            get
            {
                return _ItemLegacyUSBValue;
            }
            set
            {
                // The equality guard keeps repeated writes quiet: with the value at 1, assigning 1
                // again does nothing, while assigning 2 stores it, raises PropertyChanged and
                // enables Apply.
                if (_ItemLegacyUSBValue != value)
                {
                    _ItemLegacyUSBValue = value;
                    // The name string must match the property name exactly, or bindings on this
                    // property are not refreshed.
                    this.OnPropertyChanged("ItemLegacyUSBValue");
                    // Apply is only ever set true here; nothing in this model turns it back off.
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item Legacy USB Support support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemLegacyUSBSupport
        {
            get
            {
                return _ItemLegacyUSBSupport;
            }
            set
            {
                // Support changes notify so the view can update how the item is shown, but they
                // leave Apply alone, so setting support by itself never marks a pending change.
                if (_ItemLegacyUSBSupport != value)
                {
                    _ItemLegacyUSBSupport = value;
                    this.OnPropertyChanged("ItemLegacyUSBSupport");
                }
            }
        }

        /// <summary>
        /// Item Legacy USB Support reboot
        /// </summary>
        private EnumTrueFalse _ItemLegacyUSBReboot;
        /// <summary>
        /// This flag raises no PropertyChanged, so a binding on it keeps the value it first read
        /// and does not see later assignments.
        /// </summary>
        public EnumTrueFalse ItemLegacyUSBReboot
        {
            get { return _ItemLegacyUSBReboot; }
            set { _ItemLegacyUSBReboot = value; }
        }

        #endregion

        #region public property

        /// <summary>
        /// Item Internal USB3.0 Controller value
        /// </summary>
        public int ItemInternalUSB30Value
        {
            get
            {
                return _ItemInternalUSB30Value;
            }
            set
            {
                // This uses the same guard as the legacy value: only a real change notifies and
                // enables Apply.
                if (_ItemInternalUSB30Value != value)
                {
                    _ItemInternalUSB30Value = value;
                    this.OnPropertyChanged("ItemInternalUSB30Value");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item Internal USB3.0 Controller support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemInternalUSB30Support
        {
            get
            {
                return _ItemInternalUSB30Support;
            }
            set
            {
                if (_ItemInternalUSB30Support != value)
                {
                    _ItemInternalUSB30Support = value;
                    this.OnPropertyChanged("ItemInternalUSB30Support");
                }
            }
        }

        /// <summary>
        /// Item Internal USB3.0 Controller reboot
        /// </summary>
        private EnumTrueFalse _ItemInternalUSB30Reboot;
        public EnumTrueFalse ItemInternalUSB30Reboot
        {
            get { return _ItemInternalUSB30Reboot; }
            set { _ItemInternalUSB30Reboot = value; }
        }

        #endregion

        #region public property

        /// <summary>
        /// Item System ON CDP Charge Mode value
        /// </summary>
        public int ItemSystemOnCDPChargeValue
        {
            get
            {
                return _ItemSystemOnCDPChargeValue;
            }
            set
            {
                // Any new setting added to this model needs the same three steps, guard, notify
                // and enable Apply, for the Apply button to react to it.
                if (_ItemSystemOnCDPChargeValue != value)
                {
                    _ItemSystemOnCDPChargeValue = value;
                    this.OnPropertyChanged("ItemSystemOnCDPChargeValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Item System ON CDP Charge Mode support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemSystemOnCDPChargeSupport
        {
            get
            {
                return _ItemSystemOnCDPChargeSupport;
            }
            set
            {
                if (_ItemSystemOnCDPChargeSupport != value)
                {
                    _ItemSystemOnCDPChargeSupport = value;
                    this.OnPropertyChanged("ItemSystemOnCDPChargeSupport");
                }
            }
        }

        /// <summary>
        /// Item System ON CDP Charge Mode reboot
        /// </summary>
        private EnumTrueFalse _ItemSystemOnCDPChargeReboot;
        public EnumTrueFalse ItemSystemOnCDPChargeReboot
        {
            get { return _ItemSystemOnCDPChargeReboot; }
            set { _ItemSystemOnCDPChargeReboot = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The reboot flags start at Enum_False, and none of them raises change notification or
        /// affects the Apply button.
        /// </summary>
        public USBModel()
        {
            this.ItemLegacyUSBReboot = EnumTrueFalse.Enum_False;
            this.ItemInternalUSB30Reboot = EnumTrueFalse.Enum_False;
            this.ItemSystemOnCDPChargeReboot = EnumTrueFalse.Enum_False;
        }
        #endregion
    }
}
