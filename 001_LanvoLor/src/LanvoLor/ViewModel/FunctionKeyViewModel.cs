using EltaLin;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
    /// <summary>
    /// VM: FunctionKeyViewModel ファンクションキー設定. Internal, like FunctionKeyModel and
    /// FunctionKeyDataAccess, whose types it exposes.
    /// </summary>
    internal class FunctionKeyViewModel : BaseViewModel
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static FunctionKeyViewModel _Instance;

        /// <summary>
        /// 画面データ
        /// </summary>
        private FunctionKeyModel _InfoModel;
        /// <summary>
        /// Once created, the same model instance is reused by every later load, so bindings to its
        /// properties stay attached across reloads.
        /// </summary>
        public FunctionKeyModel InfoModel
        {
            get { return _InfoModel; }
            set
            {
                // The view already has this view model as its DataContext when the model is
                // assigned, so bindings through InfoModel need the notification.
                if (_InfoModel != value)
                {
                    _InfoModel = value;
                    // The string has to match the property name for bindings through InfoModel to
                    // refresh.
                    this.OnPropertyChanged("InfoModel");
                }
            }
        }

        /// <summary>
        /// 单例
        /// </summary>
        public static FunctionKeyViewModel Instance
        {
            get
            {
                // Created lazily on first use with no locking; the constructor builds a WPF
                // control, so the first access belongs on the UI thread.
                if (_Instance == null)
                {
                    // The constructor is private, so this line is the only place an instance comes
                    // from.
                    _Instance = new FunctionKeyViewModel();
                }
                // Every later access returns this same object, so all callers share one InfoModel
                // and one TabContent.
                return _Instance;
            }
        }

        /// <summary>
        /// コンストラクタメソッド
        /// </summary>
        private FunctionKeyViewModel()
        {
            //Viewの構築処理
            TabContent = new FunctionKeyControl() { DataContext = this };
        }

        #region override

        /// <summary>
        /// Load系関数
        /// </summary>
        public override void ToGetData()
        {
            // Only the first load creates the model. Later loads overwrite fields in place, and
            // fields of items hidden in that read keep whatever an earlier load left in them.
            if (null == InfoModel)
            {
                InfoModel = new FunctionKeyModel();
            }

            //データ取得
            TabSupportType = InfoModel.TabSupportType = FunctionKeyDataAccess.Instance.CurrentInfo.TabSupportType;
            //表示する場合
            if (InfoModel.TabSupportType != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                // The chained assignment stores the name both on the base view model and on the
                // model; when the tab is hidden this is skipped and both keep their previous
                // names.
                TabName = InfoModel.TabName = FunctionKeyDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = FunctionKeyDataAccess.Instance.CurrentInfo.TabLaunchName;

                //  Function Key Mode
                InfoModel.ItemFunctionKeysModeSupport = FunctionKeyDataAccess.Instance.CurrentInfo.ItemFunctionKeysModeSupport;
                // The test is against Support_Hide only, so an item in any other support state,
                // not just Support_Show, gets its value loaded.
                if (InfoModel.ItemFunctionKeysModeSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    // The list is set before the value, so a selector bound to both already holds
                    // its options when the selected value arrives.
                    InfoModel.ItemFunctionKeysModeList = FunctionKeyDataAccess.Instance.CurrentInfo.ItemFunctionKeysModeList;
                    InfoModel.ItemFunctionKeysModeValue = FunctionKeyDataAccess.Instance.CurrentInfo.ItemFunctionKeysModeValue;
                }

                //  F12 Key
                InfoModel.ItemF12KeySupport = FunctionKeyDataAccess.Instance.CurrentInfo.ItemF12KeySupport;
                // Support is stored before it is tested, so the check uses the value just read
                // rather than the one from the previous load.
                if (InfoModel.ItemF12KeySupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    InfoModel.ItemF12KeyValue = FunctionKeyDataAccess.Instance.CurrentInfo.ItemF12KeyValue;
                }

                //  Notification
                InfoModel.ItemToastNotificationSupport = FunctionKeyDataAccess.Instance.CurrentInfo.ItemToastNotificationSupport;
                // When the global notification item is in any non-hidden state, this load does not
                // refresh the per-item support fields.
                if (InfoModel.ItemToastNotificationSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    InfoModel.ItemToastNotificationValue = FunctionKeyDataAccess.Instance.CurrentInfo.ItemToastNotificationValue;
                }
                else
                {
                    // The data access reads the per-item notifications and their status only when
                    // the global notification item is hidden, so only then are they copied.
                    this.GetItemToastData();
                }
            }
        }

        /// <summary>
        /// Save系関数
        /// </summary>
        public override bool ToSave()
        {
            // The result of ToSaveData is returned unchanged, so the caller sees the data access's
            // success flag directly.
            return FunctionKeyDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// Reset系関数
        /// </summary>
        public override void ToDoDefault()
        {
            // Reset runs only for items marked Support_Show; the mode list and the status values
            // are left alone.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemFunctionKeysModeSupport)
            {
                // Defaults come from DefaultInfo rather than CurrentInfo, so a reset restores
                // default values, not the last loaded ones.
                InfoModel.ItemFunctionKeysModeValue = FunctionKeyDataAccess.Instance.DefaultInfo.ItemFunctionKeysModeValue;
            }

            // Reset tests for Support_Show, while loading tests for anything but Support_Hide, so
            // an item in a third support state is loaded but never reset.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemF12KeySupport)
            {
                InfoModel.ItemF12KeyValue = FunctionKeyDataAccess.Instance.DefaultInfo.ItemF12KeyValue;
            }

            // Of the three top-level items, only notification has a Hide branch, which falls back
            // to the per-item defaults.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemToastNotificationSupport)
            {
                InfoModel.ItemToastNotificationValue = FunctionKeyDataAccess.Instance.DefaultInfo.ItemToastNotificationValue;
            }
            else if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == InfoModel.ItemToastNotificationSupport)
            {
                // The per-item notifications are in use only while the global item is hidden.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemTouchPadSupport)
                {
                    // This block runs only when the global support is exactly Support_Hide. If the
                    // global item is in a third state, neither its value nor any per-item value is
                    // reset.
                    InfoModel.ItemToastTouchPadValue = FunctionKeyDataAccess.Instance.DefaultInfo.ItemToastTouchPadValue;
                }

                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemWirelessSupport)
                {
                    InfoModel.ItemToastWirelessValue = FunctionKeyDataAccess.Instance.DefaultInfo.ItemToastWirelessValue;
                }

                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemBacklightSupport)
                {
                    InfoModel.ItemToastBacklightValue = FunctionKeyDataAccess.Instance.DefaultInfo.ItemToastBacklightValue;
                }

                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemNumericSupport)
                {
                    InfoModel.ItemToastNumericValue = FunctionKeyDataAccess.Instance.DefaultInfo.ItemToastNumericValue;
                }

                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemCursorSupport)
                {
                    InfoModel.ItemToastCursorValue = FunctionKeyDataAccess.Instance.DefaultInfo.ItemToastCursorValue;
                }

                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemPowerPlanSupport)
                {
                    InfoModel.ItemToastPowerPlanValue = FunctionKeyDataAccess.Instance.DefaultInfo.ItemToastPowerPlanValue;
                }

                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemPowerCoolingSupport)
                {
                    InfoModel.ItemToastPowerCoolingValue = FunctionKeyDataAccess.Instance.DefaultInfo.ItemToastPowerCoolingValue;
                }
            }
        }

        #endregion

        #region private method

        /// <summary>
        /// Copies each per-item notification: its support, then, when it is not hidden, its
        /// notification value and its status.
        /// </summary>
        private void GetItemToastData()
        {
            //  Touch Pad
            InfoModel.ItemTouchPadSupport = FunctionKeyDataAccess.Instance.CurrentInfo.ItemTouchPadSupport;
            // A hidden item skips both its notification value and its status, so both keep their
            // earlier contents, while an item in any other state gets both.
            if (InfoModel.ItemTouchPadSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                InfoModel.ItemToastTouchPadValue = FunctionKeyDataAccess.Instance.CurrentInfo.ItemToastTouchPadValue;
                InfoModel.ItemStatusTouchPadValue = FunctionKeyDataAccess.Instance.CurrentInfo.ItemStatusTouchPadValue;
            }

            //  Wireless
            InfoModel.ItemWirelessSupport = FunctionKeyDataAccess.Instance.CurrentInfo.ItemWirelessSupport;
            if (InfoModel.ItemWirelessSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                InfoModel.ItemToastWirelessValue = FunctionKeyDataAccess.Instance.CurrentInfo.ItemToastWirelessValue;
                InfoModel.ItemStatusWirelessValue = FunctionKeyDataAccess.Instance.CurrentInfo.ItemStatusWirelessValue;
            }

            //  Keyboard Backlight
            InfoModel.ItemBacklightSupport = FunctionKeyDataAccess.Instance.CurrentInfo.ItemBacklightSupport;
            if (InfoModel.ItemBacklightSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                InfoModel.ItemToastBacklightValue = FunctionKeyDataAccess.Instance.CurrentInfo.ItemToastBacklightValue;
                InfoModel.ItemStatusBacklightValue = FunctionKeyDataAccess.Instance.CurrentInfo.ItemStatusBacklightValue;
            }

            //  Numeric Overlay
            InfoModel.ItemNumericSupport = FunctionKeyDataAccess.Instance.CurrentInfo.ItemNumericSupport;
            if (InfoModel.ItemNumericSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                InfoModel.ItemToastNumericValue = FunctionKeyDataAccess.Instance.CurrentInfo.ItemToastNumericValue;
                InfoModel.ItemStatusNumericValue = FunctionKeyDataAccess.Instance.CurrentInfo.ItemStatusNumericValue;
            }

            //  Cursor Overlay
            InfoModel.ItemCursorSupport = FunctionKeyDataAccess.Instance.CurrentInfo.ItemCursorSupport;
            if (InfoModel.ItemCursorSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                InfoModel.ItemToastCursorValue = FunctionKeyDataAccess.Instance.CurrentInfo.ItemToastCursorValue;
                InfoModel.ItemStatusCursorValue = FunctionKeyDataAccess.Instance.CurrentInfo.ItemStatusCursorValue;
            }

            //  Power Plan: the status also carries its description text.
            InfoModel.ItemPowerPlanSupport = FunctionKeyDataAccess.Instance.CurrentInfo.ItemPowerPlanSupport;
            if (InfoModel.ItemPowerPlanSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                InfoModel.ItemToastPowerPlanValue = FunctionKeyDataAccess.Instance.CurrentInfo.ItemToastPowerPlanValue;
                // The value and the text are copied together under one support test, so the shown
                // text matches the loaded status.
                InfoModel.ItemStatusPowerPlanValue = FunctionKeyDataAccess.Instance.CurrentInfo.ItemStatusPowerPlanValue;
                InfoModel.ItemStatusPowerPlanText = FunctionKeyDataAccess.Instance.CurrentInfo.ItemStatusPowerPlanText;
            }

            //  Cooling Method: the status also carries its description text and title.
            InfoModel.ItemPowerCoolingSupport = FunctionKeyDataAccess.Instance.CurrentInfo.ItemPowerCoolingSupport;
            if (InfoModel.ItemPowerCoolingSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                InfoModel.ItemToastPowerCoolingValue = FunctionKeyDataAccess.Instance.CurrentInfo.ItemToastPowerCoolingValue;
                // As with the power plan, the value, text and title are read from CurrentInfo in
                // sequence under one support test.
                InfoModel.ItemStatusPowerCoolingValue = FunctionKeyDataAccess.Instance.CurrentInfo.ItemStatusPowerCoolingValue;
                InfoModel.ItemStatusPowerCoolingText = FunctionKeyDataAccess.Instance.CurrentInfo.ItemStatusPowerCoolingText;
                InfoModel.ItemStatusPowerCoolingTitle = FunctionKeyDataAccess.Instance.CurrentInfo.ItemStatusPowerCoolingTitle;
            }
        }

        #endregion
    }
}
