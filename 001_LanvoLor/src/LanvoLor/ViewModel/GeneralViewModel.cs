using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.Model;
using LanvoLor.View;
using LanvoLor.DataAccess;


namespace LanvoLor.ViewModel
{
    public class GeneralViewModel : BaseViewModel
    {
        #region Instance
        /// <summary>
        /// Set on the first read of Instance, and later reads return the same object, so the tab
        /// control and its data context are created once.
        /// </summary>
        private static GeneralViewModel _Instance;
        public static GeneralViewModel Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new GeneralViewModel();
                }
                return _Instance;
            }
        }
        #endregion
        /// <summary>
        /// Data Model Instance
        /// </summary>
        private GeneralModel _InfoModel;
        public GeneralModel InfoModel
        {
            get { return _InfoModel; }
            set
            {
                if (_InfoModel != value)
                {
                    _InfoModel = value;
                    // Reassigning the same model object raises nothing; only a different object
                    // makes bindings to InfoModel refresh.
                    this.OnPropertyChanged("InfoModel");
                }
            }
        }

        private GeneralViewModel()
        {
            this.TabContent = new GeneralControl
            {
                DataContext = this,
            };
        }

        /// <summary>
        /// the update data model in thread from manager class fo update data grid
        /// </summary>
        public override void ToGetData()
        {
            if (null == this.InfoModel)
            {
                // The model is created only on the first call; later calls overwrite its fields in
                // place, so bindings keep pointing at the same object.
                this.InfoModel = new GeneralModel();
            }
            // The chained assignment stores the support type on both the view model and the model,
            // and MainWindowViewModel reads it from InfoModel when building the tab list. If the
            // tab is Support_Hide, nothing else is copied and the other fields keep earlier
            // values.
            this.InfoModel.TabSupportType = this.TabSupportType = GeneralDataAccess.Instance.CurrentInfo.TabSupportType;
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this.InfoModel.TabSupportType)
            {
                this.InfoModel.TabName = this.TabName = GeneralDataAccess.Instance.CurrentInfo.TabName;

                this.InfoModel.TabLaunchName = this.TabLaunchName = GeneralDataAccess.Instance.CurrentInfo.TabLaunchName;

                this.InfoModel.DefaultButtonIsDisplay = this.DefaultButtonIsDisplay = GeneralDataAccess.Instance.CurrentInfo.DefaultButtonIsDisplay;

                // Joins the App_Name resource, a space, and the General_Ver resource used as a
                // format string whose {0} slot receives the application version.
                this.InfoModel.ApplicationInfo = App.Current.FindResource("App_Name") + " "
                                                + string.Format(App.Current.FindResource("General_Ver").ToString(), GeneralDataAccess.Instance.GetApplicatonVersion());

                this.InfoModel.ItemBIOSInfoSupport = GeneralDataAccess.Instance.CurrentInfo.ItemBIOSInfoSupport;
                // The BIOS and EC versions are copied only when their items are not hidden;
                // otherwise the model keeps whatever value it already held.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this.InfoModel.ItemBIOSInfoSupport)
                {
                    this.InfoModel.BIOSVersion = GeneralDataAccess.Instance.CurrentInfo.BIOSVersion;
                }
                this.InfoModel.ItemECInfoSupport = GeneralDataAccess.Instance.CurrentInfo.ItemECInfoSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this.InfoModel.ItemECInfoSupport)
                {
                    this.InfoModel.ECVersion = GeneralDataAccess.Instance.CurrentInfo.ECVersion;
                }
            }
        }


        public override void ToDoDefault()
        {
            // ToList takes a snapshot of the main window's tabs. The General tab is skipped by
            // name, so its default action resets every other visible tab and never calls itself.
            MainWindowViewModel.Instance.TabViewModelItems.ToList().ForEach(p =>
            {
                if (p.TabSupportType != ENUM_COMMON_ITEM_SUPPORT.Support_Hide
                    && !p.TabName.Equals(LeftButtonName.General))
                {
                   p.ToDoDefault();
                    
                }
            });
        }

        public override bool ToSave()
        {
            // The returned flag is what MainWindowViewModel.ToApply uses to decide whether to show
            // the failure message.
            return GeneralDataAccess.Instance.ToSaveData(this.InfoModel);
        }
    }

}
