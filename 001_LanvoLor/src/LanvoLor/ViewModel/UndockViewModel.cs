using EltaLin;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
    /// <summary>
    /// VM: UndockViewModel Undock and Sleep設定
    /// </summary>
    public class UndockViewModel : BaseViewModel
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static UndockViewModel _Instance;

        /// <summary>
        /// 画面データ
        /// </summary>
        private UndockModel _InfoModel;
        public UndockModel InfoModel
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
        public static UndockViewModel Instance
        {
            get
            {
                // Created lazily on first use with no locking; the constructor builds a WPF
                // control, so the first access belongs on the UI thread.
                if (_Instance == null)
                {
                    _Instance = new UndockViewModel();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// コンストラクタメソッド
        /// </summary>
        private UndockViewModel()
        {
            //Viewの構築処理
            TabContent = new UndockControl() { DataContext = this };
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
                InfoModel = new UndockModel();
            }

            //データ取得
            TabSupportType = InfoModel.TabSupportType = UndockDataAccess.Instance.CurrentInfo.TabSupportType;
            //表示する場合
            if (InfoModel.TabSupportType != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                TabName = InfoModel.TabName = UndockDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = UndockDataAccess.Instance.CurrentInfo.TabLaunchName;

                //  Undock and Sleep
                InfoModel.ItemUndockSleepSupport = UndockDataAccess.Instance.CurrentInfo.ItemUndockSleepSupport;
                // A hidden item keeps whatever it held before; only non-hidden items are read from
                // the current data.
                if (InfoModel.ItemUndockSleepSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    InfoModel.ItemUndockSleepValue = UndockDataAccess.Instance.CurrentInfo.ItemUndockSleepValue;
                }
            }
        }

        /// <summary>
        /// Save系関数
        /// </summary>
        public override bool ToSave()
        {
            // The result of the data access save is passed straight back to the caller.
            return UndockDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// Reset系関数
        /// </summary>
        public override void ToDoDefault()
        {
            //  Undock and Sleep
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemUndockSleepSupport)
            {
                InfoModel.ItemUndockSleepValue = UndockDataAccess.Instance.DefaultInfo.ItemUndockSleepValue;
            }
        }

        #endregion
    }
}
