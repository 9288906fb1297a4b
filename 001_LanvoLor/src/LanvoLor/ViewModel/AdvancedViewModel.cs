using LanvoLor.ViewModel;

using LanvoLor.Model;
using LanvoLor.View;
using LanvoLor.DataAccess;
using ZenveLia;
using EltaLin;

namespace LanvoLor.ViewModel
{
    public class AdvancedViewModel : BaseViewModel
    {
        private static AdvancedViewModel _Instance;
        public static AdvancedViewModel Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new AdvancedViewModel();
                }
                return _Instance;
            }
        }


        private AdvancedModel infoModel;
        /// <summary>
        /// Raises a change notification only when a different reference is assigned; reassigning
        /// the same object is silent.
        /// </summary>
        public AdvancedModel InfoModel
        {
            get { return infoModel; }
            set
            {
                if (infoModel != value)
                {
                    infoModel = value;
                    this.OnPropertyChanged("InfoModel");
                }
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to get one.
        /// </summary>
        private AdvancedViewModel()
        {
            //  메인 표시 모델 생성
            TabContent = new AdvancedControl() { DataContext = this };
        }

        //  읽기/쓰기 함수
        public override void ToGetData()
        {
            // InfoModel is created once, and later calls refill the same object. The chained
            // assignments below also copy tab support, name and launch name into the base view
            // model's properties.
            if (null == InfoModel)
            {
                InfoModel = new AdvancedModel();
            }
            //  Tab 보이기 여부
            TabSupportType =
            InfoModel.TabSupportType = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.TabSupportType;

            //  항목 보이기 여부
            if ((ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.TabSupportType))
            {
                // When the whole tab is Support_Hide, neither the names nor any item is copied, so
                // InfoModel keeps its previous or initial values.
                TabName =
                InfoModel.TabName = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = 
                InfoModel.TabLaunchName = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.TabLaunchName;

                InfoModel.ItemAllAdvancedSupport = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemAllAdvancedSupport;

                // All support flags are copied first, because each value below is read only when
                // its own flag is not Support_Hide; a hidden item keeps its previous value. Memory
                // performance also copies its list of choices.
                InfoModel.ItemCoreMultiProcessignSupport = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemCoreMultiProcessignSupport;
                InfoModel.ItemWebCameraSupport = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemWebCameraSupport;
                InfoModel.ItemPowerButtonLampSupport = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemPowerButtonLampSupport;
                InfoModel.ItemSDHostControllerSupport = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemSDHostControllerSupport;
                InfoModel.ItemWirelessWANSupport = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemWirelessWANSupport;
                InfoModel.ItemTurboBoostSupport = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemTurboBoostSupport;
                InfoModel.ItemMemoryPerformanceSupport = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemMemoryPerformanceSupport;
                InfoModel.ItemCriticalBatteryWakeupSupport = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemCriticalBatteryWakeupSupport;

                //  항목 지원 여부
                if ((ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemCoreMultiProcessignSupport))
                {
                    InfoModel.ItemCoreMultiProcessignValue = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemCoreMultiProcessignValue;
                }

                //  항목 지원 여부
                if ((ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemWebCameraSupport))
                {
                    InfoModel.ItemWebCameraValue = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemWebCameraValue;
                }

                //  항목 지원 여부
                if ((ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemPowerButtonLampSupport))
                {
                    InfoModel.ItemPowerButtonLampValue = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemPowerButtonLampValue;
                }

                //  항목 지원 여부
                if ((ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemSDHostControllerSupport))
                {
                    InfoModel.ItemSDHostControllerValue = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemSDHostControllerValue;
                }

                //  항목 지원 여부
                if ((ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemWirelessWANSupport))
                {
                    InfoModel.ItemWirelessWANValue = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemWirelessWANValue;
                }

                //  항목 지원 여부
                if ((ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemTurboBoostSupport))
                {
                    InfoModel.ItemTurboBoostValue = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemTurboBoostValue;
                }

                //  항목 지원 여부
                if ((ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemMemoryPerformanceSupport))
                {
                    InfoModel.ItemMemoryPerformanceValue = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemMemoryPerformanceValue;
                    InfoModel.ItemMemoryPerformanceList = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemMemoryPerformanceList;
                }

                //  항목 지원 여부
                if ((ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemCriticalBatteryWakeupSupport))
                {
                    InfoModel.ItemCriticalBatteryWakeupValue = LanvoLor.DataAccess.AdvancedDataAccess.Instance.CurrentInfo.ItemCriticalBatteryWakeupValue;
                }
            }
        }

        public override bool ToSave()
        {
            // Passes the current InfoModel to AdvancedDataAccess and returns its success flag
            // unchanged.
            return LanvoLor.DataAccess.AdvancedDataAccess.Instance.ToSaveData(InfoModel);
        }

        public override void ToDoDefault()
        {
            // Resets only items whose support is exactly Support_Show, while ToGetData loads
            // values for any state other than Support_Hide, so an item in some other state is
            // loaded but not reset. Memory performance gets its default value, but its list stays
            // as loaded.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemCoreMultiProcessignSupport)
            {
                InfoModel.ItemCoreMultiProcessignValue = LanvoLor.DataAccess.AdvancedDataAccess.Instance.DefaultInfo.ItemCoreMultiProcessignValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemWebCameraSupport)
            {
                InfoModel.ItemWebCameraValue = LanvoLor.DataAccess.AdvancedDataAccess.Instance.DefaultInfo.ItemWebCameraValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemPowerButtonLampSupport)
            {
                InfoModel.ItemPowerButtonLampValue = LanvoLor.DataAccess.AdvancedDataAccess.Instance.DefaultInfo.ItemPowerButtonLampValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemSDHostControllerSupport)
            {
                InfoModel.ItemSDHostControllerValue = LanvoLor.DataAccess.AdvancedDataAccess.Instance.DefaultInfo.ItemSDHostControllerValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemWirelessWANSupport)
            {
                InfoModel.ItemWirelessWANValue = LanvoLor.DataAccess.AdvancedDataAccess.Instance.DefaultInfo.ItemWirelessWANValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemTurboBoostSupport)
            {
                InfoModel.ItemTurboBoostValue = LanvoLor.DataAccess.AdvancedDataAccess.Instance.DefaultInfo.ItemTurboBoostValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemMemoryPerformanceSupport)
            {
                InfoModel.ItemMemoryPerformanceValue = LanvoLor.DataAccess.AdvancedDataAccess.Instance.DefaultInfo.ItemMemoryPerformanceValue;
            }
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemCriticalBatteryWakeupSupport)
            {
                InfoModel.ItemCriticalBatteryWakeupValue = LanvoLor.DataAccess.AdvancedDataAccess.Instance.DefaultInfo.ItemCriticalBatteryWakeupValue;
            }
        }
    }
}
