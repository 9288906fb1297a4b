using System.Windows.Input;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
    public class HDDProtectionViewModel : BaseViewModel
    {
        static HDDProtectionViewModel _Instance;
        /// <summary>
        /// Built on first access. The constructor is private, so this is the only way to get an
        /// instance, and creating it also builds the view control.
        /// </summary>
        public static HDDProtectionViewModel Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new HDDProtectionViewModel();
                }
                return _Instance;
            }
        }

        RelayCommand _ViewerCommand;
        /// <summary>
        /// The command is built once and then reused; running it ignores its parameter and calls
        /// Lanuch3DViewer on the data access singleton.
        /// </summary>
        public ICommand ViewerCommand
        {
            get
            {
                if (_ViewerCommand == null)
                {
                    _ViewerCommand = new RelayCommand(param =>
                    {
                        HDDProtectionDataAccess.Instance.Lanuch3DViewer();
                    });
                }
                return _ViewerCommand;
            }
        }

        private HDDProtectionModel _InfoModel;
        public HDDProtectionModel InfoModel
        {
            get { return _InfoModel; }
            // Notifies listeners only when the assigned value differs from the current one, so
            // assigning the same model again raises nothing.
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
        /// The control gets this instance as its DataContext, so bindings in the control resolve
        /// against this view model's properties and command.
        /// </summary>
        private HDDProtectionViewModel()
        {
            TabContent = new HDDProtectionControl() { DataContext = this };
        }

        /// <summary>
        /// The model object is created on the first call and then updated in place, so the
        /// InfoModel change notification fires only on that first call.
        /// </summary>
        public override void  ToGetData()
        {
 	         if(null == InfoModel)
            {
                InfoModel = new HDDProtectionModel();
            }

            // The tab support type is written both to the base class's TabSupportType and to the
            // model. When it is Support_Hide nothing else is copied, so the tab name and every
            // item keep what an earlier call left, or the model's initial values on the first
            // call.
            TabSupportType = InfoModel.TabSupportType = HDDProtectionDataAccess.Instance.CurrentInfo.TabSupportType;

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.TabSupportType)
            {
                TabName = InfoModel.TabName = HDDProtectionDataAccess.Instance.CurrentInfo.TabName;

                TabLaunchName = InfoModel.TabLaunchName = HDDProtectionDataAccess.Instance.CurrentInfo.TabLaunchName;

                // Each item follows the same pattern: its support value is always copied, but its
                // value only when support is not Support_Hide, so a hidden item keeps whatever
                // value the model already held.
                InfoModel.ItemHDDProtectionSupport = HDDProtectionDataAccess.Instance.CurrentInfo.ItemHDDProtectionSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemHDDProtectionSupport)
                {
                    InfoModel.ItemHDDProtectionValue = HDDProtectionDataAccess.Instance.CurrentInfo.ItemHDDProtectionValue;
                }

                InfoModel.ItemHDDProtectionMessageSupport = HDDProtectionDataAccess.Instance.CurrentInfo.ItemHDDProtectionMessageSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemHDDProtectionMessageSupport)
                {
                    InfoModel.ItemHDDProtectionMessageValue = HDDProtectionDataAccess.Instance.CurrentInfo.ItemHDDProtectionMessageValue;
                }

                InfoModel.ItemDisplayIconSupport = HDDProtectionDataAccess.Instance.CurrentInfo.ItemDisplayIconSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemDisplayIconSupport)
                {
                    InfoModel.ItemDisplayIconValue = HDDProtectionDataAccess.Instance.CurrentInfo.ItemDisplayIconValue;
                }

                // Title support values are copied on their own, with no matching value to load.
                InfoModel.ItemDetectionLevelTitleSupport = HDDProtectionDataAccess.Instance.CurrentInfo.ItemDetectionLevelTitleSupport;
                InfoModel.ItemDetectionBatterySupport = HDDProtectionDataAccess.Instance.CurrentInfo.ItemDetectionBatterySupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemDetectionBatterySupport)
                {
                    InfoModel.ItemDetectionBatteryValue = HDDProtectionDataAccess.Instance.CurrentInfo.ItemDetectionBatteryValue;
                }

                InfoModel.ItemDetectionACSupport = HDDProtectionDataAccess.Instance.CurrentInfo.ItemDetectionACSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemDetectionACSupport)
                {
                    InfoModel.ItemDetectionACValue = HDDProtectionDataAccess.Instance.CurrentInfo.ItemDetectionACValue;
                }

                InfoModel.ItemDetectionTabletSupport = HDDProtectionDataAccess.Instance.CurrentInfo.ItemDetectionTabletSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemDetectionTabletSupport)
                {
                    InfoModel.ItemDetectionTabletValue = HDDProtectionDataAccess.Instance.CurrentInfo.ItemDetectionTabletValue;
                }

                InfoModel.ItemRaisedLevelTitleSupport = HDDProtectionDataAccess.Instance.CurrentInfo.ItemRaisedLevelTitleSupport;
                InfoModel.ItemRaisedACDisconnectedSupport = HDDProtectionDataAccess.Instance.CurrentInfo.ItemRaisedACDisconnectedSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemRaisedACDisconnectedSupport)
                {
                    InfoModel.ItemRaisedACDisconnectedValue = HDDProtectionDataAccess.Instance.CurrentInfo.ItemRaisedACDisconnectedValue;
                }

                InfoModel.ItemRaisedLidClosedSupport = HDDProtectionDataAccess.Instance.CurrentInfo.ItemRaisedLidClosedSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemRaisedLidClosedSupport)
                {
                    InfoModel.ItemRaisedLidClosedValue = HDDProtectionDataAccess.Instance.CurrentInfo.ItemRaisedLidClosedValue;
                }

                // These two are copied without any support check.
                InfoModel.DefaultButtonIsDisplay = HDDProtectionDataAccess.Instance.CurrentInfo.DefaultButtonIsDisplay;
                InfoModel.ItemButton3DViewerSupport = HDDProtectionDataAccess.Instance.CurrentInfo.ItemButton3DViewerSupport;
            }
        }

        /// <summary>
        /// Only items whose support is exactly Support_Show are reset; loading checks for not
        /// Support_Hide instead, so an item in any other support state is loaded but left untouched
        /// here. Tab fields and title supports are not reset.
        /// </summary>
        public override void  ToDoDefault()
        {
 	        if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemHDDProtectionSupport)
            {
                InfoModel.ItemHDDProtectionValue = HDDProtectionDataAccess.Instance.DefaultInfo.ItemHDDProtectionValue;
            }        

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemHDDProtectionMessageSupport)
            {
                InfoModel.ItemHDDProtectionMessageValue = HDDProtectionDataAccess.Instance.DefaultInfo.ItemHDDProtectionMessageValue;
            }        

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemDisplayIconSupport)
            {
                InfoModel.ItemDisplayIconValue = HDDProtectionDataAccess.Instance.DefaultInfo.ItemDisplayIconValue;
            }        

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemDetectionBatterySupport)
            {
                InfoModel.ItemDetectionBatteryValue = HDDProtectionDataAccess.Instance.DefaultInfo.ItemDetectionBatteryValue;
            }        

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemDetectionACSupport)
            {
                InfoModel.ItemDetectionACValue = HDDProtectionDataAccess.Instance.DefaultInfo.ItemDetectionACValue;
            }        

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemDetectionTabletSupport)
            {
                InfoModel.ItemDetectionTabletValue = HDDProtectionDataAccess.Instance.DefaultInfo.ItemDetectionTabletValue;
            }        

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemRaisedACDisconnectedSupport)
            {
                InfoModel.ItemRaisedACDisconnectedValue = HDDProtectionDataAccess.Instance.DefaultInfo.ItemRaisedACDisconnectedValue;
            }        

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemRaisedLidClosedSupport)
            {
                InfoModel.ItemRaisedLidClosedValue = HDDProtectionDataAccess.Instance.DefaultInfo.ItemRaisedLidClosedValue;
            }        
        }

        /// <summary>
        /// Returns whatever ToSaveData reports for the current model; no checks are added here, so
        /// the model is passed as it stands, including null if ToGetData has not run.
        /// </summary>
        public override bool ToSave()
        {
            return HDDProtectionDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// The data access layer is reloaded before ToGetData so that, if that call refreshes
        /// CurrentInfo, the model copies the refreshed values rather than the earlier ones.
        /// </summary>
        public void CheckAndReloadData()
        {
            // Generic Service Error.
            if (HDDProtectionDataAccess.Instance.IsHDDServiceAbnormal())
            {
                HDDProtectionDataAccess.Instance.ToGetData();
                ToGetData();
            }
        }
    }
}
