using EltaLin;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
    /// <summary>
    /// VM: ODDTrayLockViewModel ODD Tray Lock設定
    /// </summary>
    public class ODDTrayLockViewModel : BaseViewModel
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static ODDTrayLockViewModel _Instance;

        /// <summary>
        /// 画面データ
        /// </summary>
        private ODDTrayLockModel _InfoModel;
        public ODDTrayLockModel InfoModel
        {
            get { return _InfoModel; }
            set
            {
                // The view already has this view model as its DataContext when the model is
                // assigned, so bindings through InfoModel need the notification.
                if (_InfoModel != value)
                {
                    _InfoModel = value;
                    this.OnPropertyChanged("InfoModel");
                }
            }
        }

        /// <summary>
        /// 单例
        /// </summary>
        public static ODDTrayLockViewModel Instance
        {
            get
            {
                // Created lazily on first use with no locking; the constructor builds a WPF
                // control, so the first access belongs on the UI thread.
                if (_Instance == null)
                {
                    _Instance = new ODDTrayLockViewModel();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// コンストラクタメソッド
        /// </summary>
        private ODDTrayLockViewModel()
        {
            //Viewの構築処理
            TabContent = new ODDTrayLockControl() { DataContext = this };
        }

        #region override

        /// <summary>
        /// Load系関数
        /// </summary>
        public override void ToGetData()
        {
            // The model is made once and kept, so later reloads refresh the object already bound
            // to the view.
            if (null == InfoModel)
            {
                InfoModel = new ODDTrayLockModel();
            }

            //データ取得
            TabSupportType = InfoModel.TabSupportType = ODDTrayLockDataAccess.Instance.CurrentInfo.TabSupportType;
            //表示する場合
            if (InfoModel.TabSupportType != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                TabName = InfoModel.TabName = ODDTrayLockDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = ODDTrayLockDataAccess.Instance.CurrentInfo.TabLaunchName;

                //  ODD Tray Lock
                // One support value covers both the enable switch and the lock time list.
                InfoModel.ItemODDTrayLockSupport = ODDTrayLockDataAccess.Instance.CurrentInfo.ItemODDTrayLockSupport;
                if (InfoModel.ItemODDTrayLockSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    InfoModel.ItemODDTrayLockList = ODDTrayLockDataAccess.Instance.CurrentInfo.ItemODDTrayLockList;
                    InfoModel.ItemODDTrayLockEnableValue = ODDTrayLockDataAccess.Instance.CurrentInfo.ItemODDTrayLockEnableValue;
                    InfoModel.ItemODDTrayLockListValue = ODDTrayLockDataAccess.Instance.CurrentInfo.ItemODDTrayLockListValue;
                }
            }
        }

        /// <summary>
        /// Save系関数
        /// </summary>
        public override bool ToSave()
        {
            // The result of the data access save is passed straight back to the caller.
            return ODDTrayLockDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// Reset系関数
        /// </summary>
        public override void ToDoDefault()
        {
            //  ODD Tray Lock: both the enable switch and the lock time return to their defaults.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemODDTrayLockSupport)
            {
                InfoModel.ItemODDTrayLockEnableValue = ODDTrayLockDataAccess.Instance.DefaultInfo.ItemODDTrayLockEnableValue;
                InfoModel.ItemODDTrayLockListValue = ODDTrayLockDataAccess.Instance.DefaultInfo.ItemODDTrayLockListValue;
            }
        }

        #endregion
    }
}
