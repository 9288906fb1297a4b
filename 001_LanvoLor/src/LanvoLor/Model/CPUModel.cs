/*
 * Holds the CPU frequency mode setting as bindable properties: the selected value, its option
 * list, a support state that starts as Support_Hide, and a reboot flag.
 */
using System.Collections.ObjectModel;
using EltaLin;
using LanvoLor.Base;
using System.Windows;
using LanvoLor.ViewModel;

namespace LanvoLor.Model
{
    /// <summary>
    /// CPU菜单
    /// </summary>
    public class CPUModel : BaseModel
    {
        /// <summary>
        /// CPU频率下拉菜单
        /// </summary>
        private int _ItemCPUFrenquencyModeValue = 0;
        /// <summary>
        /// An equal value returns early. A real change notifies and then sets ApplyButtonEnable on
        /// the shared MainWindowViewModel instance.
        /// </summary>
        public int ItemCPUFrenquencyModeValue
        {
            get { return _ItemCPUFrenquencyModeValue; }
            set
            {
                if (_ItemCPUFrenquencyModeValue == value) return;
                _ItemCPUFrenquencyModeValue = value;
                OnPropertyChanged("ItemCPUFrenquencyModeValue");
                MainWindowViewModel.Instance.ApplyButtonEnable = true;
            }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemCPUFrenquencyModeSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemCPUFrenquencyModeSupport
        {
            get { return _ItemCPUFrenquencyModeSupport; }
            set
            {
                if (_ItemCPUFrenquencyModeSupport == value) return;
                _ItemCPUFrenquencyModeSupport = value;
                OnPropertyChanged("ItemCPUFrenquencyModeSupport");
            }
        }

        private ObservableCollection<SettingModel> _ItemCPUFrenquencyModeList;
        /// <summary>
        /// The setter just replaces the reference without notification. The constructor creates it
        /// empty.
        /// </summary>
        public ObservableCollection<SettingModel> ItemCPUFrenquencyModeList
        {
            get { return _ItemCPUFrenquencyModeList; }
            set { _ItemCPUFrenquencyModeList = value; }
        }

        private EnumTrueFalse _ItemCPUFrenquencyModeReboot;
        public EnumTrueFalse ItemCPUFrenquencyModeReboot
        {
            get { return _ItemCPUFrenquencyModeReboot; }
            set { _ItemCPUFrenquencyModeReboot = value; }
        }

        #region ### 构造函数 ###

        /// <summary>
        /// 构造函数
        /// </summary>
        public CPUModel()
        {
            // The option list starts empty and the reboot flag starts as Enum_False; the support
            // state keeps its Support_Hide initializer.
            ItemCPUFrenquencyModeList = new ObservableCollection<SettingModel>();
            ItemCPUFrenquencyModeReboot = EnumTrueFalse.Enum_False;
        }

        #endregion
    }
}
