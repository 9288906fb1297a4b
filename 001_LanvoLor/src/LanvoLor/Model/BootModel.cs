/*
 * Holds the boot-page settings as bindable properties: boot priority, boot speed, panel-open
 * power-on, USB memory boot and power-on by AC. Most items follow one pattern. An int Value holds
 * the current choice, an ObservableCollection of SettingModel holds the options, a Support enum
 * starts as Support_Hide or the enum default, and a Reboot flag is set to Enum_False by the
 * constructor. Value setters return early when the value is unchanged, then call OnPropertyChanged
 * with the property name, and most also set ApplyButtonEnable on the shared MainWindowViewModel
 * instance. A one-way converter turns the panel-open power-on type into a resource string.
 */
using System;
using System.Collections.ObjectModel;
using EltaLin;
using LanvoLor.Base;
using System.Windows;
using LanvoLor.ViewModel;
using System.Windows.Data;

namespace LanvoLor.Model
{
    /// <summary>
    /// Boot菜单
    /// </summary>
    public class BootModel : BaseModel
    {
        /// <summary>
        /// Boot优先级
        /// </summary> 
        private int _ItemBootPrioritySelectValue = 0;
        /// <summary>
        /// A change here only raises the notification. Unlike the speed, panel-open, USB and AC
        /// values, it does not set ApplyButtonEnable.
        /// </summary>
        public int ItemBootPrioritySelectValue
        {
            get { return _ItemBootPrioritySelectValue; }
            set
            {
                if (_ItemBootPrioritySelectValue == value) return;
                _ItemBootPrioritySelectValue = value;
                OnPropertyChanged("ItemBootPrioritySelectValue");
            }
        }

        private int _ItemBootPrioritySelectIndex = 0;
        /// <summary>
        /// Stored and notified apart from ItemBootPrioritySelectValue, and nothing in this class
        /// keeps the two in step. Like that value, a change does not set ApplyButtonEnable.
        /// </summary>
        public int ItemBootPrioritySelectIndex
        {
            get { return _ItemBootPrioritySelectIndex; }
            set
            {
                if (_ItemBootPrioritySelectIndex == value) return;
                _ItemBootPrioritySelectIndex = value;
                OnPropertyChanged("ItemBootPrioritySelectIndex");
            }
        }


        private ObservableCollection<SettingModel> _ItemBootPriorityList;
        /// <summary>
        /// The setter just replaces the reference and raises no notification, so a binding sees a
        /// new collection only if it reads the property again. The constructor creates an empty
        /// one, so the list is not null unless it is later set to null.
        /// </summary>
        public ObservableCollection<SettingModel> ItemBootPriorityList
        {
            get { return _ItemBootPriorityList; }
            set { _ItemBootPriorityList = value; }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemBootPrioritySupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        /// <summary>
        /// Starts as Support_Hide, while the other Support properties in this class start at
        /// default(ENUM_COMMON_ITEM_SUPPORT).
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemBootPrioritySupport
        {
            get { return _ItemBootPrioritySupport; }
            set
            {
                if (_ItemBootPrioritySupport == value) return;
                _ItemBootPrioritySupport = value;
                OnPropertyChanged("ItemBootPrioritySupport");
            }
        }

        private EnumTrueFalse _ItemBootPriorityReboot;
        /// <summary>
        /// Reboot flags are plain stored values with no change notification; the constructor sets
        /// each one to Enum_False.
        /// </summary>
        public EnumTrueFalse ItemBootPriorityReboot
        {
            get { return _ItemBootPriorityReboot; }
            set { _ItemBootPriorityReboot = value; }
        }

        /// <summary>
        /// Boot速度
        /// </summary>
        private int _ItemBootSpeedValue = 0;
        /// <summary>
        /// An equal value returns early, so choosing the same option again neither notifies nor
        /// sets ApplyButtonEnable. A real change, say 0 to 1, stores 1, notifies, then sets the
        /// flag.
        /// </summary>
        public int ItemBootSpeedValue
        {
            get { return _ItemBootSpeedValue; }
            set
            {
                if (_ItemBootSpeedValue == value) return;
                _ItemBootSpeedValue = value;
                OnPropertyChanged("ItemBootSpeedValue");
                MainWindowViewModel.Instance.ApplyButtonEnable = true;
            }
        }

        private ObservableCollection<SettingModel> _ItemBootSpeedList;
        public ObservableCollection<SettingModel> ItemBootSpeedList
        {
            get { return _ItemBootSpeedList; }
            set { _ItemBootSpeedList = value; }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemBootSpeedSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        public ENUM_COMMON_ITEM_SUPPORT ItemBootSpeedSupport
        {
            get { return _ItemBootSpeedSupport; }
            set
            {
                if (_ItemBootSpeedSupport == value) return;
                _ItemBootSpeedSupport = value;
                OnPropertyChanged("ItemBootSpeedSupport");
            }
        }

        private EnumTrueFalse _ItemBootSpeedReboot;
        public EnumTrueFalse ItemBootSpeedReboot
        {
            get { return _ItemBootSpeedReboot; }
            set { _ItemBootSpeedReboot = value; }
        }

        private int _ItemPanelOpenPowerOnValue = 0;
        /// <summary>
        /// Same pattern as boot speed: a real change notifies and then sets ApplyButtonEnable. This
        /// item has no option list in this class.
        /// </summary>
        public int ItemPanelOpenPowerOnValue
        {
            get { return _ItemPanelOpenPowerOnValue; }
            set
            {
                if (_ItemPanelOpenPowerOnValue == value) return;
                _ItemPanelOpenPowerOnValue = value;
                OnPropertyChanged("ItemPanelOpenPowerOnValue");
                MainWindowViewModel.Instance.ApplyButtonEnable = true;
            }
        }

        private uint _ItemPanelOpenPowerOnType = 0;
        /// <summary>
        /// Unsigned to match the converter below, which unboxes the bound value as UInt32. A change
        /// notifies but does not set ApplyButtonEnable.
        /// </summary>
        public uint ItemPanelOpenPowerOnType
        {
            get { return _ItemPanelOpenPowerOnType; }
            set
            {
                if (_ItemPanelOpenPowerOnType == value) return;
                _ItemPanelOpenPowerOnType = value;
                OnPropertyChanged("ItemPanelOpenPowerOnType");
            }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemPanelOpenPowerOnSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        public ENUM_COMMON_ITEM_SUPPORT ItemPanelOpenPowerOnSupport
        {
            get { return _ItemPanelOpenPowerOnSupport; }
            set
            {
                if (_ItemPanelOpenPowerOnSupport == value) return;
                _ItemPanelOpenPowerOnSupport = value;
                OnPropertyChanged("ItemPanelOpenPowerOnSupport");
            }
        }

        private EnumTrueFalse _ItemPanelOpenPowerOnReboot;
        public EnumTrueFalse ItemPanelOpenPowerOnReboot
        {
            get { return _ItemPanelOpenPowerOnReboot; }
            set { _ItemPanelOpenPowerOnReboot = value; }
        }

        /// <summary>
        /// 开机从USB启动
        /// </summary>
        /// 
        private int _ItemUSBMemoryBootValue = 0;
        /// <summary>
        /// A real change notifies and sets ApplyButtonEnable; writing the current value does
        /// nothing.
        /// </summary>
        public int ItemUSBMemoryBootValue
        {
            get { return _ItemUSBMemoryBootValue; }
            set
            {
                if (_ItemUSBMemoryBootValue == value) return;
                _ItemUSBMemoryBootValue = value;
                OnPropertyChanged("ItemUSBMemoryBootValue");
                MainWindowViewModel.Instance.ApplyButtonEnable = true;
            }
        }

        private ObservableCollection<SettingModel> _ItemUSBMemoryBootList;
        public ObservableCollection<SettingModel> ItemUSBMemoryBootList
        {
            get { return _ItemUSBMemoryBootList; }
            set { _ItemUSBMemoryBootList = value; }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemUSBMemoryBootSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        public ENUM_COMMON_ITEM_SUPPORT ItemUSBMemoryBootSupport
        {
            get { return _ItemUSBMemoryBootSupport; }
            set
            {
                if (_ItemUSBMemoryBootSupport == value) return;
                _ItemUSBMemoryBootSupport = value;
                OnPropertyChanged("ItemUSBMemoryBootSupport");
            }
        }

        private EnumTrueFalse _ItemUSBMemoryBootReboot;
        public EnumTrueFalse ItemUSBMemoryBootReboot
        {
            get { return _ItemUSBMemoryBootReboot; }
            set { _ItemUSBMemoryBootReboot = value; }
        }

        private EnumTrueFalse _ItemBootPowerOnByACReboot;
        /// <summary>
        /// Power-on by AC has a value, a support state and this reboot flag, but no option list.
        /// </summary>
        public EnumTrueFalse ItemBootPowerOnByACReboot
        {
            get { return _ItemBootPowerOnByACReboot; }
            set { _ItemBootPowerOnByACReboot = value; }
        }

        private int _ItemBootPowerOnByACValue = 0;
        /// <summary>
        /// Like the other selection values, only a real change notifies and sets ApplyButtonEnable.
        /// </summary>
        public int ItemBootPowerOnByACValue
        {
            get { return _ItemBootPowerOnByACValue; }
            set
            {
                if (_ItemBootPowerOnByACValue == value) return;
                _ItemBootPowerOnByACValue = value;
                OnPropertyChanged("ItemBootPowerOnByACValue");
                MainWindowViewModel.Instance.ApplyButtonEnable = true;
            }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemBootPowerOnByACSupport = default(ENUM_COMMON_ITEM_SUPPORT);
        public ENUM_COMMON_ITEM_SUPPORT ItemBootPowerOnByACSupport
        {
            get { return _ItemBootPowerOnByACSupport; }
            set
            {
                if (_ItemBootPowerOnByACSupport == value) return;
                _ItemBootPowerOnByACSupport = value;
                OnPropertyChanged("ItemBootPowerOnByACSupport");
            }
        }

        #region ### 重写构造函数 ###

        /// <summary>
        /// 构造函数
        /// </summary>
        public BootModel()
        {
            // Only the reboot flags and three option lists are set here; every other field keeps
            // its initializer.
            ItemBootPriorityReboot = EnumTrueFalse.Enum_False;
            ItemBootSpeedReboot = EnumTrueFalse.Enum_False;
            ItemPanelOpenPowerOnReboot = EnumTrueFalse.Enum_False;
            ItemUSBMemoryBootReboot = EnumTrueFalse.Enum_False;
            ItemBootPowerOnByACReboot = EnumTrueFalse.Enum_False;

            // Lists are created empty for speed, priority and USB memory boot. Panel-open power-on
            // and power-on by AC get no list.
            ItemBootSpeedList = new ObservableCollection<SettingModel>();
            ItemBootPriorityList = new ObservableCollection<SettingModel>();
            ItemUSBMemoryBootList = new ObservableCollection<SettingModel>();
        }

        #endregion
    }

    /// <summary>
    /// Maps a panel-open power-on type number to a description string looked up in the application
    /// resources by key.
    /// </summary>
    public class POPOUIntToDescrition : IValueConverter
    {
        #region IValueConverter 成员

        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {            
            // The boxed value must be a UInt32, since unboxing to UInt32 fails for any other type,
            // including a boxed int or null. The before-2014 and 2014-spec types pick different
            // keys.
            switch ((UInt32)value)
            {
                case (UInt32)ENUM_PANEL_OPEN_POWER_ON_TYPE.BOOT_Power_On_Before_2014:
                    return (String)Application.Current.FindResource("Boot_Panel_Open_Des");
                case (UInt32)ENUM_PANEL_OPEN_POWER_ON_TYPE.BOOT_Power_On_New_2014_Spec:
                    return (String)Application.Current.FindResource("Boot_Panel_Open_Des_2014");
                // Any other number falls back to the same key as the before-2014 type.
                default:
                    return (String)Application.Current.FindResource("Boot_Panel_Open_Des");
            }
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way conversion is offered; any write back from the target throws
            // NotSupportedException.
            throw new NotSupportedException();
        }
        #endregion
    }
}
