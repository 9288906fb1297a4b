using EltaLin;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
    /// <summary>
    /// VM: HDDAcceleratorViewModel HDD Accelerator設定
    /// </summary>
    public class HDDAcceleratorViewModel : BaseViewModel
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static HDDAcceleratorViewModel _Instance;

        /// <summary>
        /// 画面データ
        /// </summary>
        private HDDAcceleratorModel _InfoModel;
        public HDDAcceleratorModel InfoModel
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
        public static HDDAcceleratorViewModel Instance
        {
            get
            {
                // Created lazily on first use with no locking; the constructor builds a WPF
                // control, so the first access belongs on the UI thread.
                if (_Instance == null)
                {
                    _Instance = new HDDAcceleratorViewModel();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// コンストラクタメソッド
        /// </summary>
        private HDDAcceleratorViewModel()
        {
            //Viewの構築処理
            TabContent = new HDDAcceleratorControl() { DataContext = this };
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
                InfoModel = new HDDAcceleratorModel();
            }

            //データ取得
            // MainWindowViewModel decides on this tab from the view model's own TabSupportType.
            TabSupportType = InfoModel.TabSupportType = HDDAcceleratorDataAccess.Instance.CurrentInfo.TabSupportType;
            //表示する場合
            if (InfoModel.TabSupportType != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                TabName = InfoModel.TabName = HDDAcceleratorDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = HDDAcceleratorDataAccess.Instance.CurrentInfo.TabLaunchName;

                //  HDD Accelerator
                InfoModel.ItemHDDAcceleratorSupport = HDDAcceleratorDataAccess.Instance.CurrentInfo.ItemHDDAcceleratorSupport;
                // A hidden item keeps whatever it held before; only non-hidden items are read from
                // the current data.
                if (InfoModel.ItemHDDAcceleratorSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    InfoModel.HDDAcceleratorVersionText = HDDAcceleratorDataAccess.Instance.CurrentInfo.HDDAcceleratorVersionText;
                    InfoModel.ItemHDDAcceleratorEnableValue = HDDAcceleratorDataAccess.Instance.CurrentInfo.ItemHDDAcceleratorEnableValue;
                    InfoModel.HDDAcceleratorCacheCapacityItems = HDDAcceleratorDataAccess.Instance.CurrentInfo.HDDAcceleratorCacheCapacityItems;
                    InfoModel.HDDAcceleratorCacheCapacityValue = HDDAcceleratorDataAccess.Instance.CurrentInfo.HDDAcceleratorCacheCapacityValue;
                    InfoModel.HDDAcceleratorPhyMemCapaSize = HDDAcceleratorDataAccess.Instance.CurrentInfo.HDDAcceleratorPhyMemCapaSize;
                    InfoModel.HDDAcceleratorRecomCapaSize = HDDAcceleratorDataAccess.Instance.CurrentInfo.HDDAcceleratorRecomCapaSize;
                    InfoModel.HDDAcceleratorCacheStatus = HDDAcceleratorDataAccess.Instance.CurrentInfo.HDDAcceleratorCacheStatus;
                }
            }
        }

        /// <summary>
        /// Save系関数
        /// </summary>
        public override bool ToSave()
        {
            // The result of the data access save is passed straight back to the caller.
            return HDDAcceleratorDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// Reset系関数
        /// </summary>
        public override void ToDoDefault()
        {
            //  HDD Accelerator: the enable value and the cache capacity; the display values stay.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemHDDAcceleratorSupport)
            {
                InfoModel.ItemHDDAcceleratorEnableValue = HDDAcceleratorDataAccess.Instance.DefaultInfo.ItemHDDAcceleratorEnableValue;
                InfoModel.HDDAcceleratorCacheCapacityValue = HDDAcceleratorDataAccess.Instance.DefaultInfo.HDDAcceleratorCacheCapacityValue;
            }
        }

        #endregion
    }
}
