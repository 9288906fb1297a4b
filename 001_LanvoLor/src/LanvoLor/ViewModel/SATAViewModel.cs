using EltaLin;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
    /// <summary>
    /// VM: SATAViewModel SATA設定
    /// </summary>
    public class SATAViewModel : BaseViewModel
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static SATAViewModel _Instance;

        /// <summary>
        /// 画面データ
        /// </summary>
        private SATAModel _InfoModel;
        public SATAModel InfoModel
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
        public static SATAViewModel Instance
        {
            get
            {
                // Created lazily on first use with no locking; the constructor builds a WPF
                // control, so the first access belongs on the UI thread.
                if (_Instance == null)
                {
                    _Instance = new SATAViewModel();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// コンストラクタメソッド
        /// </summary>
        private SATAViewModel()
        {
            //Viewの構築処理
            TabContent = new SATAControl() { DataContext = this };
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
                InfoModel = new SATAModel();
            }

            //データ取得
            TabSupportType = InfoModel.TabSupportType = SATADataAccess.Instance.CurrentInfo.TabSupportType;
            //表示する場合
            if (InfoModel.TabSupportType != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                TabName = InfoModel.TabName = SATADataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = SATADataAccess.Instance.CurrentInfo.TabLaunchName;

                //  eSATA
                InfoModel.ItemESATASupport = SATADataAccess.Instance.CurrentInfo.ItemESATASupport;
                // A hidden item keeps whatever it held before; only non-hidden items are read from
                // the current data.
                if (InfoModel.ItemESATASupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    InfoModel.ItemESATAValue = SATADataAccess.Instance.CurrentInfo.ItemESATAValue;
                }

                //  SATA Interface Setting
                InfoModel.ItemSATAInterfaceSupport = SATADataAccess.Instance.CurrentInfo.ItemSATAInterfaceSupport;
                if (InfoModel.ItemSATAInterfaceSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    InfoModel.ItemSATAInterfaceList = SATADataAccess.Instance.CurrentInfo.ItemSATAInterfaceList;
                    InfoModel.ItemSATAInterfaceValue = SATADataAccess.Instance.CurrentInfo.ItemSATAInterfaceValue;
                }
            }
        }

        /// <summary>
        /// Save系関数
        /// </summary>
        public override bool ToSave()
        {
            // The result of the data access save is passed straight back to the caller.
            return SATADataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// Reset系関数
        /// </summary>
        public override void ToDoDefault()
        {
            // Reset runs only for items marked Support_Show; the interface list is left alone.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemESATASupport)
            {
                InfoModel.ItemESATAValue = SATADataAccess.Instance.DefaultInfo.ItemESATAValue;
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemSATAInterfaceSupport)
            {
                InfoModel.ItemSATAInterfaceValue = SATADataAccess.Instance.DefaultInfo.ItemSATAInterfaceValue;
            }
        }

        #endregion
    }
}
