using EltaLin;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
    /// <summary>
    /// VM: USBViewModel USB設定
    /// </summary>
    public class USBViewModel : BaseViewModel
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static USBViewModel _Instance;

        /// <summary>
        /// 画面データ
        /// </summary>
        private USBModel _InfoModel;
        public USBModel InfoModel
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
        public static USBViewModel Instance
        {
            get
            {
                // Created lazily on first use with no locking; the constructor builds a WPF
                // control, so the first access belongs on the UI thread.
                if (_Instance == null)
                {
                    _Instance = new USBViewModel();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// コンストラクタメソッド
        /// </summary>
        private USBViewModel()
        {
            //Viewの構築処理
            TabContent = new USBControl() { DataContext = this };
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
                InfoModel = new USBModel();
            }

            //データ取得
            TabSupportType = InfoModel.TabSupportType = USBDataAccess.Instance.CurrentInfo.TabSupportType;
            //表示する場合
            if (InfoModel.TabSupportType != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                TabName = InfoModel.TabName = USBDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = USBDataAccess.Instance.CurrentInfo.TabLaunchName;

                //  Legacy USB Support
                InfoModel.ItemLegacyUSBSupport = USBDataAccess.Instance.CurrentInfo.ItemLegacyUSBSupport;
                // A hidden item keeps whatever it held before; only non-hidden items are read from
                // the current data.
                if (InfoModel.ItemLegacyUSBSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    InfoModel.ItemLegacyUSBValue = USBDataAccess.Instance.CurrentInfo.ItemLegacyUSBValue;
                }

                //  Internal USB3.0 Controller
                InfoModel.ItemInternalUSB30Support = USBDataAccess.Instance.CurrentInfo.ItemInternalUSB30Support;
                if (InfoModel.ItemInternalUSB30Support != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    InfoModel.ItemInternalUSB30Value = USBDataAccess.Instance.CurrentInfo.ItemInternalUSB30Value;
                }

                //  System ON CDP Charge Mode
                InfoModel.ItemSystemOnCDPChargeSupport = USBDataAccess.Instance.CurrentInfo.ItemSystemOnCDPChargeSupport;
                if (InfoModel.ItemSystemOnCDPChargeSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    InfoModel.ItemSystemOnCDPChargeValue = USBDataAccess.Instance.CurrentInfo.ItemSystemOnCDPChargeValue;
                }
            }
        }

        /// <summary>
        /// Save系関数
        /// </summary>
        public override bool ToSave()
        {
            // The result of the data access save is passed straight back to the caller.
            return USBDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// Reset系関数
        /// </summary>
        public override void ToDoDefault()
        {
            // Reset runs only for items marked Support_Show.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemLegacyUSBSupport)
            {
                InfoModel.ItemLegacyUSBValue = USBDataAccess.Instance.DefaultInfo.ItemLegacyUSBValue;
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemInternalUSB30Support)
            {
                InfoModel.ItemInternalUSB30Value = USBDataAccess.Instance.DefaultInfo.ItemInternalUSB30Value;
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemSystemOnCDPChargeSupport)
            {
                InfoModel.ItemSystemOnCDPChargeValue = USBDataAccess.Instance.DefaultInfo.ItemSystemOnCDPChargeValue;
            }
        }

        #endregion
    }
}
