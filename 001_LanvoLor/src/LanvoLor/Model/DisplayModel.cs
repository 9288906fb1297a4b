/*
 * Holds the power-on display setting for an internal and an external display, each with its own
 * selected value and option list. The two share one support state and one reboot flag. Value
 * setters skip unchanged input, then notify and set ApplyButtonEnable on the shared
 * MainWindowViewModel instance. The description text is a plain stored string without
 * notification.
 */
using System;
using System.Collections.ObjectModel;
using EltaLin;
using LanvoLor.Base;
using System.Windows;
using LanvoLor.ViewModel;

namespace LanvoLor.Model
{
    public class DisplayModel : BaseModel
    {
        #region ### 属性 ###

        private String _ItemPowerOnDisplayDescriptionText;
        /// <summary>
        /// Has no initializer, so it is null until set. With no change notification, a binding sees
        /// new text only when it reads the property again.
        /// </summary>
        public String ItemPowerOnDisplayDescriptionText
        {
            get
            {
                return _ItemPowerOnDisplayDescriptionText;
            }
            set 
            {
                _ItemPowerOnDisplayDescriptionText = value;
            }
        }
        

        /// <summary>
        /// 开机内置显示设备菜单下拉值
        /// </summary>
        private int _ItemPowerOnDisplayValue = 0;
        /// <summary>
        /// The internal and external values are independent: changing one never touches the other,
        /// though both set the same ApplyButtonEnable flag.
        /// </summary>
        public int ItemPowerOnDisplayValue
        {
            get { return _ItemPowerOnDisplayValue; }
            set
            {
                if (_ItemPowerOnDisplayValue == value) return;
                _ItemPowerOnDisplayValue = value;
                OnPropertyChanged("ItemPowerOnDisplayValue");
                MainWindowViewModel.Instance.ApplyButtonEnable = true;
            }
        }

        /// <summary>
        /// 开机外部显示设备菜单下拉值
        /// </summary>
        private int _ItemPowerOnDisplayValueExternal = 0;
        public int ItemPowerOnDisplayValueExternal
        {
            get { return _ItemPowerOnDisplayValueExternal; }
            set
            {
                if (_ItemPowerOnDisplayValueExternal == value) return;
                _ItemPowerOnDisplayValueExternal = value;
                OnPropertyChanged("ItemPowerOnDisplayValueExternal");
                MainWindowViewModel.Instance.ApplyButtonEnable = true;
            }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemPowerOnDisplaySupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        /// <summary>
        /// This one support state covers both the internal and the external selection.
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemPowerOnDisplaySupport
        {
            get { return _ItemPowerOnDisplaySupport; }
            set
            {
                if (_ItemPowerOnDisplaySupport == value) return;
                _ItemPowerOnDisplaySupport = value;
                OnPropertyChanged("ItemPowerOnDisplaySupport");
            }
        }

        private ObservableCollection<SettingModel> _ItemPowerOnDisplayList;
        public ObservableCollection<SettingModel> ItemPowerOnDisplayList
        {
            get { return _ItemPowerOnDisplayList; }
            set { _ItemPowerOnDisplayList = value; }
        }

        private ObservableCollection<SettingModel> _ItemPowerOnDisplayListExternal;
        /// <summary>
        /// Options for the external display, kept apart from the internal list. The setter raises
        /// no notification.
        /// </summary>
        public ObservableCollection<SettingModel> ItemPowerOnDisplayListExternal
        {
            get { return _ItemPowerOnDisplayListExternal; }
            set { _ItemPowerOnDisplayListExternal = value; }
        }

        private EnumTrueFalse _ItemPowerOnDisplayReboot;
        public EnumTrueFalse ItemPowerOnDisplayReboot
        {
            get { return _ItemPowerOnDisplayReboot; }
            set { _ItemPowerOnDisplayReboot = value; }
        }
        #endregion

        #region ### 构造函数 ###

        /// <summary>
        /// 构造函数
        /// </summary>
        public DisplayModel()
        {
            // Both option lists start empty and the single reboot flag starts as Enum_False; the
            // support state keeps its Support_Hide initializer.
            ItemPowerOnDisplayReboot = EnumTrueFalse.Enum_False;
            ItemPowerOnDisplayList = new ObservableCollection<SettingModel>();
            ItemPowerOnDisplayListExternal = new ObservableCollection<SettingModel>();            
        }

        #endregion
    }
}
