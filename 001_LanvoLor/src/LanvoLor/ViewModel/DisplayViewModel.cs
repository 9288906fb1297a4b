using EltaLin;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
    /// <summary>
    /// VM: DisplayViewModel 画面の設定
    /// </summary>
    public class DisplayViewModel : BaseViewModel
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static DisplayViewModel _Instance;

        /// <summary>
        /// 画面データ
        /// </summary>
        private DisplayModel _InfoModel;
        /// <summary>
        /// Bindings are notified only when a new model reference is assigned.
        /// </summary>
        public DisplayModel InfoModel { get { return _InfoModel; } set { if (_InfoModel != value) { _InfoModel = value; this.OnPropertyChanged("InfoModel"); } } }

        /// <summary>
        /// 单例
        /// </summary>
        public static DisplayViewModel Instance
        {
            get
            {
                if (_Instance == null) {
                    _Instance = new DisplayViewModel();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// コンストラクタメソッド
        /// </summary>
        private DisplayViewModel()
        {
            //Viewの構築処理
            TabContent = new DisplayControl();
            TabContent.DataContext = this;
        }

        #region override

        /// <summary>
        /// Load系関数
        /// </summary>
        public override void ToGetData()
        {
            // The model is created on the first load only; later loads overwrite its properties.
            if (null == InfoModel)
            {
                InfoModel = new DisplayModel();
            }

            //データ取得
            TabSupportType = InfoModel.TabSupportType = DisplayDataAccess.Instance.CurrentInfo.TabSupportType;
            //表示する場合
            if (InfoModel.TabSupportType != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                TabName = InfoModel.TabName = DisplayDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = DisplayDataAccess.Instance.CurrentInfo.TabLaunchName;

                //  電源オン時の表示
                InfoModel.ItemPowerOnDisplaySupport = DisplayDataAccess.Instance.CurrentInfo.ItemPowerOnDisplaySupport;
                // The support flag is always copied. The lists, values and description text are
                // read only when the item is not hidden.
                if (InfoModel.ItemPowerOnDisplaySupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    InfoModel.ItemPowerOnDisplayList = DisplayDataAccess.Instance.CurrentInfo.ItemPowerOnDisplayList;
                    InfoModel.ItemPowerOnDisplayValue = DisplayDataAccess.Instance.CurrentInfo.ItemPowerOnDisplayValue;
                    InfoModel.ItemPowerOnDisplayDescriptionText = DisplayDataAccess.Instance.CurrentInfo.ItemPowerOnDisplayDescriptionText;
                    InfoModel.ItemPowerOnDisplayListExternal = DisplayDataAccess.Instance.CurrentInfo.ItemPowerOnDisplayListExternal;
                    InfoModel.ItemPowerOnDisplayValueExternal = DisplayDataAccess.Instance.CurrentInfo.ItemPowerOnDisplayValueExternal;
                }
            }
        }

        /// <summary>
        /// Save系関数
        /// </summary>
        public override bool ToSave()
        {
            // Returns whatever DisplayDataAccess reports for saving the model.
            return DisplayDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// Reset系関数
        /// </summary>
        public override void ToDoDefault()
        {
            // 電源オン時の表示
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemPowerOnDisplaySupport)
            {
                // The reset applies only to the internal value and only for Support_Show; the
                // external value, the lists and the description keep their loaded contents.
                InfoModel.ItemPowerOnDisplayValue = DisplayDataAccess.Instance.DefaultInfo.ItemPowerOnDisplayValue;
            }
        }
    }
}
    #endregion
