/*
 * Presents the CPU settings tab, which shows one frequency-mode item. It loads that item from
 * CPUDataAccess.Instance.CurrentInfo into a CPUModel bound to CPUControl, saves through
 * CPUDataAccess, and resets the value from DefaultInfo. ToGetData must run first, since InfoModel
 * is null until then.
 */
using EltaLin;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
    /// <summary>
    /// VM: CPUViewModel 性能設定
    /// </summary>
    public class CPUViewModel : BaseViewModel
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static CPUViewModel _Instance;

        /// <summary>
        /// 画面データ
        /// </summary>
        private CPUModel _InfoModel;
        /// <summary>
        /// Notification is raised only when a different model reference is assigned.
        /// </summary>
        public CPUModel InfoModel { get { return _InfoModel; } set { if (_InfoModel != value) { _InfoModel = value; this.OnPropertyChanged("InfoModel"); } } }

        /// <summary>
        /// 单例
        /// </summary>
        public static CPUViewModel Instance
        {
            get
            {
                if (_Instance == null) {
                    _Instance = new CPUViewModel();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// コンストラクタメソッド
        /// </summary>
        private CPUViewModel()
        {
            //Viewの構築処理
            TabContent = new CPUControl();
            TabContent.DataContext = this;
        }

        #region override

        /// <summary>
        /// Load系関数
        /// </summary>
        public override void ToGetData()
        {
            // The model is created once and reused on later loads.
            if (null == InfoModel)
            {
                InfoModel = new CPUModel();
            }

            //データ取得
            TabSupportType = InfoModel.TabSupportType = CPUDataAccess.Instance.CurrentInfo.TabSupportType;
            //表示する場合
            if (InfoModel.TabSupportType != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                TabName = InfoModel.TabName = CPUDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = CPUDataAccess.Instance.CurrentInfo.TabLaunchName;

                //  CPUの動作モード
                InfoModel.ItemCPUFrenquencyModeSupport = CPUDataAccess.Instance.CurrentInfo.ItemCPUFrenquencyModeSupport;
                // The mode list and the current value are loaded only when the item is not hidden.
                // When the whole tab is hidden, none of this runs.
                if (InfoModel.ItemCPUFrenquencyModeSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    InfoModel.ItemCPUFrenquencyModeList = CPUDataAccess.Instance.CurrentInfo.ItemCPUFrenquencyModeList;
                    InfoModel.ItemCPUFrenquencyModeValue = CPUDataAccess.Instance.CurrentInfo.ItemCPUFrenquencyModeValue;
                }
            }
        }

        /// <summary>
        /// Save系関数
        /// </summary>
        public override bool ToSave()
        {
            // Returns the save result from CPUDataAccess.
            return CPUDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// Reset系関数
        /// </summary>
        public override void ToDoDefault()
        {
            //  CPUの動作モード
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemCPUFrenquencyModeSupport)
            {
                // Only the selected value is reset, and only when support is Support_Show; the
                // mode list is not changed.
                InfoModel.ItemCPUFrenquencyModeValue = CPUDataAccess.Instance.DefaultInfo.ItemCPUFrenquencyModeValue;
            }
        }
    }
    #endregion
}
