using EltaLin;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
    /// <summary>
    /// VM: TRCMViewModel Remote Control Receiver設定
    /// </summary>
    public class TRCMViewModel : BaseViewModel
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static TRCMViewModel _Instance;

        /// <summary>
        /// 画面データ
        /// </summary>
        private TRCMModel _InfoModel;
        public TRCMModel InfoModel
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
        public static TRCMViewModel Instance
        {
            get
            {
                // Created lazily on first use with no locking; the constructor builds a WPF
                // control, so the first access belongs on the UI thread.
                if (_Instance == null)
                {
                    _Instance = new TRCMViewModel();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// コンストラクタメソッド
        /// </summary>
        private TRCMViewModel()
        {
            //Viewの構築処理
            TabContent = new TRCMControl() { DataContext = this };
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
                InfoModel = new TRCMModel();
            }

            //データ取得
            // MainWindowViewModel decides on this tab from the view model's own TabSupportType.
            TabSupportType = InfoModel.TabSupportType = TRCMDataAccess.Instance.CurrentInfo.TabSupportType;
            //表示する場合
            if (InfoModel.TabSupportType != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                TabName = InfoModel.TabName = TRCMDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = TRCMDataAccess.Instance.CurrentInfo.TabLaunchName;

                //  Remote Control Receiver
                InfoModel.ItemTRCMSupport = TRCMDataAccess.Instance.CurrentInfo.ItemTRCMSupport;
                // A hidden item keeps whatever it held before; only non-hidden items are read from
                // the current data.
                if (InfoModel.ItemTRCMSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    InfoModel.ItemTRCMStatusValue = TRCMDataAccess.Instance.CurrentInfo.ItemTRCMStatusValue;
                }
            }
        }

        /// <summary>
        /// Save系関数
        /// </summary>
        public override bool ToSave()
        {
            // The result of the data access save is passed straight back to the caller.
            return TRCMDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// Reset系関数
        /// </summary>
        public override void ToDoDefault()
        {
            //  Remote Control Receiver
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemTRCMSupport)
            {
                InfoModel.ItemTRCMStatusValue = TRCMDataAccess.Instance.DefaultInfo.ItemTRCMStatusValue;
            }
        }

        #endregion
    }
}
