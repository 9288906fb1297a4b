/*
 * Backs the keyboard settings tab: it copies KeyboardDataAccess.Instance.CurrentInfo into a
 * bindable KeyboardModel, resets shown items to DefaultInfo values and hands the model to the data
 * access layer to save. Each item's support value is copied, and its value only when that support
 * is not Support_Hide. Entry, exit, the tab support type and the dock station value are written to
 * the log.
 */
using ZenveLia;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.Model;
using LanvoLor.DataAccess;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
    public class KeyboardViewModel : BaseViewModel
    {
        static KeyboardViewModel _Instance;
        /// <summary>
        /// Built on first access; creating it also builds the keyboard control.
        /// </summary>
        public static KeyboardViewModel Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new KeyboardViewModel();
                }
                return _Instance;
            }
        }

        private KeyboardModel _InfoModel;
        public KeyboardModel InfoModel
        {
            get { return _InfoModel; }
            set
            {
                if (_InfoModel != value)
                {
                    _InfoModel = value;
                    this.OnPropertyChanged("InfoModel");
                }
            }
        }
        
        /// <summary>
        /// This constructor is public, so code outside Instance can build a second view model with
        /// its own control.
        /// </summary>
        public KeyboardViewModel()
        {
            TabContent = new KeyboardControl() { DataContext = this };
        }

        public override void ToGetData()
        {
            LogHelper.Write("Enter KeyboardViewModel.ToGetData");

 	        if(null == InfoModel)
            {
                InfoModel = new KeyboardModel();
            }

            // When this is Support_Hide the block below is skipped, so tab name and items keep
            // their earlier values and only the log lines run.
            TabSupportType = InfoModel.TabSupportType = KeyboardDataAccess.Instance.CurrentInfo.TabSupportType;
            LogHelper.Write("KeyboardViewModel:InfoModel.TabSupportType = {0}", InfoModel.TabSupportType);

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.TabSupportType)
            {
                TabName = InfoModel.TabName = KeyboardDataAccess.Instance.CurrentInfo.TabName;

                TabLaunchName = InfoModel.TabLaunchName = KeyboardDataAccess.Instance.CurrentInfo.TabLaunchName;

                InfoModel.ItemKBBControlSupport = KeyboardDataAccess.Instance.CurrentInfo.ItemKBBControlSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemKBBControlSupport)
                {
                    InfoModel.ItemKBBLevelList = KeyboardDataAccess.Instance.CurrentInfo.ItemKBBLevelList;
                    InfoModel.ItemKBBLevelValue = KeyboardDataAccess.Instance.CurrentInfo.ItemKBBLevelValue;
                }

                InfoModel.ItemWakeupOnKeyboardSupport = KeyboardDataAccess.Instance.CurrentInfo.ItemWakeupOnKeyboardSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemWakeupOnKeyboardSupport)
                {
                    InfoModel.ItemWakeupOnKeyboardValue = KeyboardDataAccess.Instance.CurrentInfo.ItemWakeupOnKeyboardValue;
                }

                InfoModel.ItemKeyboardBatterySupport = KeyboardDataAccess.Instance.CurrentInfo.ItemKeyboardBatterySupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemKeyboardBatterySupport)
                {
                    InfoModel.ItemKeyboardBatteryValue = KeyboardDataAccess.Instance.CurrentInfo.ItemKeyboardBatteryValue;
                }

                InfoModel.ItemKeyboardDockStationSupport = KeyboardDataAccess.Instance.CurrentInfo.ItemKeyboardDockStationSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemKeyboardDockStationSupport)
                {
                    // Only this item's value is logged, and only when the item is not hidden.
                    InfoModel.ItemKeyboardDockStationValue = KeyboardDataAccess.Instance.CurrentInfo.ItemKeyboardDockStationValue;
                    LogHelper.Write("KeyboardViewModel:InfoModel.ItemKeyboardDockStationValue: {0}", InfoModel.ItemKeyboardDockStationValue);
                }
            }

            LogHelper.Write("Leave KeyboardViewModel.ToGetData");
        }

        /// <summary>
        /// Returns whatever ToSaveData reports for the current model, with no checks of its own.
        /// </summary>
        public override bool ToSave()
        {
            return KeyboardDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// Only items whose support is exactly Support_Show are reset; loading uses not
        /// Support_Hide instead, so an item in any other support state is loaded but not reset.
        /// InfoModel must already exist, since it is read without a null check.
        /// </summary>
        public override void ToDoDefault()
        {
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemWakeupOnKeyboardSupport)
            {
                InfoModel.ItemWakeupOnKeyboardValue = KeyboardDataAccess.Instance.DefaultInfo.ItemWakeupOnKeyboardValue;
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemKeyboardBatterySupport)
            {
                InfoModel.ItemKeyboardBatteryValue = KeyboardDataAccess.Instance.DefaultInfo.ItemKeyboardBatteryValue;
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemKeyboardDockStationSupport)
            {
                InfoModel.ItemKeyboardDockStationValue = KeyboardDataAccess.Instance.DefaultInfo.ItemKeyboardDockStationValue;
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemKBBControlSupport)
            {
                InfoModel.ItemKBBLevelValue = KeyboardDataAccess.Instance.DefaultInfo.ItemKBBLevelValue;
            }
        }
    }
}
