/*
 * Holds the state of an HDD accelerator settings page: a version string, an enable value with its
 * support state and reboot flag, a list of cache capacity choices with the selected value, and the
 * integers HDDAcceleratorPhyMemCapaSize, HDDAcceleratorRecomCapaSize and
 * HDDAcceleratorCacheStatus. Notifying setters act only on a real change. Only the enable value
 * and the selected cache capacity also set ApplyButtonEnable on MainWindowViewModel.Instance. The
 * reboot flag and the choices list raise no notification at all.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.ViewModel;

namespace LanvoLor.Model
{
    public class HDDAcceleratorModel : BaseModel
    {
        /// <summary>
        /// Only the reboot flag is set here. The choices list is not created, so
        /// HDDAcceleratorCacheCapacityItems is null until a caller assigns one.
        /// </summary>
        public HDDAcceleratorModel()
        {
            ItemHDDAcceleratorReboot = EnumTrueFalse.Enum_False;
        }

        #region [Item Member]
        /// <summary>
        /// Starts empty and only notifies; it never enables Apply.
        /// </summary>
        private string _HDDAcceleratorVersionText = string.Empty;
        public string HDDAcceleratorVersionText
        {
            get { return _HDDAcceleratorVersionText; }
            set
            {
                if (_HDDAcceleratorVersionText != value)
                {
                    _HDDAcceleratorVersionText = value;
                    OnPropertyChanged("HDDAcceleratorVersionText");
                }
            }
        }

        /// <summary>
        /// Starts at 0. A differing value notifies and turns on ApplyButtonEnable, and an equal one
        /// does nothing.
        /// </summary>
        private int _ItemHDDAcceleratorEnableValue = 0;
        public int ItemHDDAcceleratorEnableValue
        {
            get { return _ItemHDDAcceleratorEnableValue; }
            set
            {
                if (_ItemHDDAcceleratorEnableValue != value)
                {
                    _ItemHDDAcceleratorEnableValue = value;
                    OnPropertyChanged("ItemHDDAcceleratorEnableValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Starts at Support_Hide and only notifies on change.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemHDDAcceleratorSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemHDDAcceleratorSupport
        {
            get { return _ItemHDDAcceleratorSupport; }
            set
            {
                if (_ItemHDDAcceleratorSupport != value)
                {
                    _ItemHDDAcceleratorSupport = value;
                    OnPropertyChanged("ItemHDDAcceleratorSupport");
                }
            }
        }

        /// <summary>
        /// A plain flag with no notification, set to Enum_False by the constructor.
        /// </summary>
        private EnumTrueFalse _ItemHDDAcceleratorReboot;
        public EnumTrueFalse ItemHDDAcceleratorReboot
        {
            get { return _ItemHDDAcceleratorReboot; }
            set { _ItemHDDAcceleratorReboot = value; }
        }

        /// <summary>
        /// A List rather than an ObservableCollection, with a plain setter, so neither replacing it
        /// nor changing its contents raises any notification from this class.
        /// </summary>
        private List<SettingModel> _HDDAcceleratorCacheCapacityItems;
        public List<SettingModel> HDDAcceleratorCacheCapacityItems
        {
            get { return _HDDAcceleratorCacheCapacityItems; }
            set { _HDDAcceleratorCacheCapacityItems = value; }
        }

        /// <summary>
        /// The selected capacity is an integer kept apart from the item list; nothing here checks
        /// that it matches an entry in HDDAcceleratorCacheCapacityItems. A changed value enables
        /// Apply.
        /// </summary>
        private int _HDDAcceleratorCacheCapacityValue = 0;
        public int HDDAcceleratorCacheCapacityValue
        {
            get { return _HDDAcceleratorCacheCapacityValue; }
            set
            {
                if (_HDDAcceleratorCacheCapacityValue != value)
                {
                    _HDDAcceleratorCacheCapacityValue = value;
                    OnPropertyChanged("HDDAcceleratorCacheCapacityValue");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Unlike the capacity value, this and the next two integers only notify and never enable
        /// Apply, so refreshing them from code leaves the Apply state alone.
        /// </summary>
        private int _HDDAcceleratorPhyMemCapaSize = 0;
        public int HDDAcceleratorPhyMemCapaSize
        {
            get { return _HDDAcceleratorPhyMemCapaSize; }
            set
            {
                if (_HDDAcceleratorPhyMemCapaSize != value)
                {
                    _HDDAcceleratorPhyMemCapaSize = value;
                    OnPropertyChanged("HDDAcceleratorPhyMemCapaSize");
                }
            }
        }

        private int _HDDAcceleratorRecomCapaSize = 0;
        public int HDDAcceleratorRecomCapaSize
        {
            get { return _HDDAcceleratorRecomCapaSize; }
            set
            {
                if (_HDDAcceleratorRecomCapaSize != value)
                {
                    _HDDAcceleratorRecomCapaSize = value;
                    OnPropertyChanged("HDDAcceleratorRecomCapaSize");
                }
            }
        }

        /// <summary>
        /// Starts at 0 and notifies only when a different integer is assigned.
        /// </summary>
        private int _HDDAcceleratorCacheStatus = 0;
        public int HDDAcceleratorCacheStatus
        {
            get { return _HDDAcceleratorCacheStatus; }
            set
            {
                if (_HDDAcceleratorCacheStatus != value)
                {
                    _HDDAcceleratorCacheStatus = value;
                    OnPropertyChanged("HDDAcceleratorCacheStatus");
                }
            }
        }
        #endregion
    }
}
