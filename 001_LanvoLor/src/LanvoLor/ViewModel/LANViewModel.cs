using EltaLin;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
    /// <summary>
    /// VM: LANViewModel LAN設定
    /// </summary>
    public class LANViewModel : BaseViewModel
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static LANViewModel _Instance;

        /// <summary>
        /// 画面データ
        /// </summary>
        private LANModel _InfoModel;
        public LANModel InfoModel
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
        public static LANViewModel Instance
        {
            get
            {
                // Created lazily on first use with no locking; the constructor builds a WPF
                // control, so the first access belongs on the UI thread.
                if (_Instance == null)
                {
                    _Instance = new LANViewModel();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// コンストラクタメソッド
        /// </summary>
        private LANViewModel()
        {
            //Viewの構築処理
            TabContent = new LANControl() { DataContext = this };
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
                InfoModel = new LANModel();
            }

            //データ取得
            // In user mode the tab is Support_Disable: it is shown and named, but never saved.
            TabSupportType = InfoModel.TabSupportType = LANDataAccess.Instance.CurrentInfo.TabSupportType;
            //表示する場合
            if (InfoModel.TabSupportType != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                TabName = InfoModel.TabName = LANDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = LANDataAccess.Instance.CurrentInfo.TabLaunchName;

                //  Built-in LAN
                // Copied before wake-on-LAN: setting it to 0 forces wake-on-LAN to 0, and the
                // wake-on-LAN copy below then restores the value read from the device.
                InfoModel.ItemBuiltInLANSupport = LANDataAccess.Instance.CurrentInfo.ItemBuiltInLANSupport;
                if (InfoModel.ItemBuiltInLANSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    InfoModel.ItemBuiltInLANValue = LANDataAccess.Instance.CurrentInfo.ItemBuiltInLANValue;
                }

                //  Wake-up on LAN
                InfoModel.ItemWakeupOnLANSupport = LANDataAccess.Instance.CurrentInfo.ItemWakeupOnLANSupport;
                if (InfoModel.ItemWakeupOnLANSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    InfoModel.ItemWakeupOnLANValue = LANDataAccess.Instance.CurrentInfo.ItemWakeupOnLANValue;
                }
            }
        }

        /// <summary>
        /// Save系関数
        /// </summary>
        public override bool ToSave()
        {
            // The result of the data access save is passed straight back to the caller.
            return LANDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// Reset系関数
        /// </summary>
        public override void ToDoDefault()
        {
            // Reset runs only for items marked Support_Show. Built-in LAN goes first, for the same
            // reason as in ToGetData.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemBuiltInLANSupport)
            {
                InfoModel.ItemBuiltInLANValue = LANDataAccess.Instance.DefaultInfo.ItemBuiltInLANValue;
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemWakeupOnLANSupport)
            {
                InfoModel.ItemWakeupOnLANValue = LANDataAccess.Instance.DefaultInfo.ItemWakeupOnLANValue;
            }
        }

        #endregion
    }
}
