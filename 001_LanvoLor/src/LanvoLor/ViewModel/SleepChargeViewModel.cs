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
    public class SleepChargeViewModel : BaseViewModel
    {
         #region Instance

        /// <summary>
        /// Set on the first read of Instance, so the tab control and its model are shared by the
        /// main window and the General tab's reset.
        /// </summary>
        private static SleepChargeViewModel _Instance;
        public static SleepChargeViewModel Instance
        {
            get
            {
                
                if (_Instance == null)
                {
                    _Instance = new SleepChargeViewModel();
                }
                return _Instance;
            }
        }

        #endregion Instance

        #region Property

        /// <summary>
        /// Data Model Instance
        /// </summary>
        private SleepChargeModel _InfoModel;
        public SleepChargeModel InfoModel
        {
            get { return _InfoModel; }
            set
            {
                // Reassigning the same model object raises nothing; only a new object makes
                // bindings to InfoModel refresh.
                if (_InfoModel != value)
                {
                    _InfoModel = value;
                    this.OnPropertyChanged("InfoModel");
                }
            }
        }

        #endregion Property

        #region Constructor
        private SleepChargeViewModel()
        {
            this.TabContent = new SleepControl
            {
                DataContext = this,
            };
        }
        #endregion Constructor

        #region Method
        /// <summary>
        /// the update data model in thread from manager class fo update data grid
        /// </summary>
        public override void ToGetData()
        {
            if (null == this.InfoModel)
            {

                // Created only on the first call; later calls overwrite fields in place, so the
                // control stays bound to the same model.
                this.InfoModel = new SleepChargeModel();
            }

            // The support type is stored on both the view model and the model. If it is
            // Support_Hide, nothing else is copied, and MainWindowViewModel leaves the tab out.
            this.InfoModel.TabSupportType = this.TabSupportType = SleepDataAccess.Instance.CurrentInfo.TabSupportType;
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this.InfoModel.TabSupportType)
            {
                this.InfoModel.TabName = this.TabName = SleepDataAccess.Instance.CurrentInfo.TabName;
                this.InfoModel.TabLaunchName = this.TabLaunchName = SleepDataAccess.Instance.CurrentInfo.TabLaunchName;
                this.InfoModel.DefaultButtonIsDisplay = this.DefaultButtonIsDisplay = SleepDataAccess.Instance.CurrentInfo.DefaultButtonIsDisplay;

                this.InfoModel.ItemSleepChargeSupport = SleepDataAccess.Instance.CurrentInfo.ItemSleepChargeSupport;
                // The enable flag, the selected entry and the option list are copied together,
                // only when the charge item is not hidden.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this.InfoModel.ItemSleepChargeSupport)
                {
                    this.InfoModel.ItemSleepChargeEnableValue = SleepDataAccess.Instance.CurrentInfo.ItemSleepChargeEnableValue;
                    this.InfoModel.ItemSleepChargeListValue = SleepDataAccess.Instance.CurrentInfo.ItemSleepChargeListValue;
                    this.InfoModel.ItemSleepChargeList = SleepDataAccess.Instance.CurrentInfo.ItemSleepChargeList;
                }

                this.InfoModel.ItemSleepMusicSupport = SleepDataAccess.Instance.CurrentInfo.ItemSleepMusicSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this.InfoModel.ItemSleepMusicSupport)
                {
                    this.InfoModel.ItemSleepMusicValue = SleepDataAccess.Instance.CurrentInfo.ItemSleepMusicValue;
                }

                this.InfoModel.ItemSleepChargeBatterySupport = SleepDataAccess.Instance.CurrentInfo.ItemSleepChargeBatterySupport;
                // The enable, limit and power values are copied only when the battery item is not
                // hidden; the power value here is whatever CurrentInfo held when it was loaded.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this.InfoModel.ItemSleepChargeBatterySupport)
                {
                    this.InfoModel.ItemSleepChargeBatteryEnableValue = SleepDataAccess.Instance.CurrentInfo.ItemSleepChargeBatteryEnableValue;
                    this.InfoModel.ItemSleepChargeBatteryLimitValue = SleepDataAccess.Instance.CurrentInfo.ItemSleepChargeBatteryLimitValue;
                    this.InfoModel.ItemSleepChargeBatteryPowerValue = SleepDataAccess.Instance.CurrentInfo.ItemSleepChargeBatteryPowerValue;
                }

                this.InfoModel.ItemSleepToastSupport = SleepDataAccess.Instance.CurrentInfo.ItemSleepToastSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != this.InfoModel.ItemSleepToastSupport)
                {
                    this.InfoModel.ItemSleepToastValue = SleepDataAccess.Instance.CurrentInfo.ItemSleepToastValue;
                }
            }
        }

        public override void ToDoDefault()
        {
            // Only items that are exactly Support_Show are reset, and hidden items keep their
            // values. The changes stay in the model until ToSave runs through Apply.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.InfoModel.ItemSleepChargeSupport)
            {
                this.InfoModel.ItemSleepChargeEnableValue = SleepDataAccess.Instance.DefaultInfo.ItemSleepChargeEnableValue;
                // The option list itself is not reset, only the enable flag and the selected
                // entry.
                this.InfoModel.ItemSleepChargeListValue = SleepDataAccess.Instance.DefaultInfo.ItemSleepChargeListValue;
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.InfoModel.ItemSleepMusicSupport)
            {
                this.InfoModel.ItemSleepMusicValue = SleepDataAccess.Instance.DefaultInfo.ItemSleepMusicValue;
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.InfoModel.ItemSleepChargeBatterySupport)
            {
                // The battery power value is not reset here; it comes only from ToGetData or
                // RefreshSystemPower.
                this.InfoModel.ItemSleepChargeBatteryEnableValue = SleepDataAccess.Instance.DefaultInfo.ItemSleepChargeBatteryEnableValue;
                this.InfoModel.ItemSleepChargeBatteryLimitValue = SleepDataAccess.Instance.DefaultInfo.ItemSleepChargeBatteryLimitValue;
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == this.InfoModel.ItemSleepToastSupport)
            {
                this.InfoModel.ItemSleepToastValue = SleepDataAccess.Instance.DefaultInfo.ItemSleepToastValue;
            }
        }

        public override Boolean ToSave()
        {
            // Returns SleepDataAccess's result, which MainWindowViewModel.ToApply collects to
            // decide whether to report a failure.
            return SleepDataAccess.Instance.ToSaveData(this.InfoModel);
            
        }

        public void RefreshSystemPower()
        {
            // Replaces only the power value with a fresh reading from GetSystemPower and leaves
            // every other field untouched. This throws if ToGetData has not created the model yet.
            this.InfoModel.ItemSleepChargeBatteryPowerValue = SleepDataAccess.Instance.GetSystemPower();
        }

        
        #endregion Method
    }
}
