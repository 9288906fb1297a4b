/*
 * Holds the advanced settings page: eight items, each with an int value, a Show/Hide flag and a
 * reboot flag, plus an aggregate ItemAllAdvancedValue that backs an all-items radio selection.
 * Each item value setter that sees a real change raises PropertyChanged, recomputes the aggregate
 * through SetItemAllAdvancedValue and enables the main window's apply button. Setting the
 * aggregate to anything but 1 pushes the chosen value into every shown item, and those setters
 * re-enter SetItemAllAdvancedValue, so the two directions feed each other until they agree. Hidden
 * items are skipped both ways, and memory performance is stored with the opposite encoding to the
 * others.
 */
using System.Collections.ObjectModel;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.ViewModel;
namespace LanvoLor.Model
{
    /// <summary>
    /// Adds the paired value and support fields and the reboot flags to the tab name, tab
    /// visibility and default button visibility inherited from BaseModel.
    /// </summary>
    public class AdvancedModel : BaseModel
    {
        #region private members

        /// <summary>
        /// Aggregate selection: 0 when every shown item is 0, 2 when every shown item shares
        /// another value, 1 when they differ; it starts at 0.
        /// </summary>
        int _ItemAllAdvancedValue = 0;
        /// <summary>
        /// Neither the cascade in ItemAllAdvancedValue nor SetItemAllAdvancedValue reads this flag,
        /// so hiding the aggregate control does not stop either of them.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemAllAdvancedSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        /// <summary>
        /// Each item's value starts at 0 and its support at Support_Hide, so until its support
        /// becomes Support_Show the item is ignored by both the cascade and the recompute.
        /// </summary>
        int _ItemCoreMultiProcessignValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemCoreMultiProcessignSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        int _ItemWebCameraValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemWebCameraSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        int _ItemPowerButtonLampValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemPowerButtonLampSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        int _ItemSDHostControllerValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemSDHostControllerSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        int _ItemWirelessWANValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemWirelessWANSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        int _ItemTurboBoostValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemTurboBoostSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        int _ItemMemoryPerformanceValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemMemoryPerformanceSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        int _ItemCriticalBatteryWakeupValue = 0;
        private ENUM_COMMON_ITEM_SUPPORT _ItemCriticalBatteryWakeupSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;

        #endregion


        #region properties

        /// <summary>
        /// 全てを元の設定にする
        /// </summary>
        public int ItemAllAdvancedValue
        {
            // Returns the stored aggregate, which SetItemAllAdvancedValue may have rewritten since
            // it was last set from outside.
            get { return this._ItemAllAdvancedValue; }
            set
            {
                // This guard ends the recursion: when SetItemAllAdvancedValue writes back the
                // value already stored, nothing below runs.
                if (this._ItemAllAdvancedValue != value)
                {
                    // The field is stored before the cascade, so nested recomputes from the item
                    // setters may overwrite it; the cascade keeps using the local value, so it
                    // still visits every shown item.
                    _ItemAllAdvancedValue = value;
                    OnPropertyChanged("ItemAllAdvancedValue");
                    // 1 means the items disagree and no option is chosen, so it changes no item.
                    if (1 != value)
                    {
                        // The aggregate uses 2 for the shared nonzero case, but items take 1, so 2
                        // is mapped down and 0 passes through unchanged; choosing 2 sets each
                        // shown item to 1, and the recompute then sees all 1s and yields 2 again.
                        if (2 == value)
                            value = 1;
                        // Each shown item that actually changes recomputes the aggregate, so the
                        // field can flip to 1 partway through and is set to the chosen value again
                        // once the last changing item matches the rest.
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == ItemCoreMultiProcessignSupport)
                            ItemCoreMultiProcessignValue = value;
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == ItemWebCameraSupport)
                            ItemWebCameraValue = value;
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == ItemPowerButtonLampSupport)
                            ItemPowerButtonLampValue = value;
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == ItemSDHostControllerSupport)
                        {
                            ItemSDHostControllerValue = value;
                        }
                        // Reads the backing field directly; it holds the same value the
                        // ItemWirelessWANSupport getter returns.
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _ItemWirelessWANSupport)
                            ItemWirelessWANValue = value;
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == ItemTurboBoostSupport)
                            ItemTurboBoostValue = value;
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == ItemMemoryPerformanceSupport)
                        {
                            // Memory performance uses the opposite encoding: aggregate 0 stores 1,
                            // and aggregate 2 (local value 1) stores 2, which
                            // SetItemAllAdvancedValue maps back to 0 and 1 so it agrees with the
                            // other items.
                            if (1 == value)
                                ItemMemoryPerformanceValue = 2;
                            else
                                ItemMemoryPerformanceValue = 1;
                        }
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == ItemCriticalBatteryWakeupSupport)
                            ItemCriticalBatteryWakeupValue = value;
                    }
                }
            }
        }

        /// <summary>
        /// 「全てを元の設定にする」表示非表示
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemAllAdvancedSupport
        {
            get { return this._ItemAllAdvancedSupport; }
            set
            {
                // Like every support setter here, this only raises PropertyChanged; it does not
                // recompute the aggregate.
                if (this._ItemAllAdvancedSupport != value)
                {
                    this._ItemAllAdvancedSupport = value;
                    OnPropertyChanged("ItemAllAdvancedSupport");
                }
            }
        }

        /// <summary>
        /// マルチコア処理値
        /// </summary>
        public int ItemCoreMultiProcessignValue
        {
            get { return this._ItemCoreMultiProcessignValue; }
            set
            {
                // An assignment of the current value returns here without notifying, recomputing
                // or enabling the apply button.
                if (this._ItemCoreMultiProcessignValue != value)
                {
                    this._ItemCoreMultiProcessignValue = value;
                    OnPropertyChanged("ItemCoreMultiProcessignValue");
                    // Recomputes after storing, so moving one shown item away from the others
                    // turns ItemAllAdvancedValue to 1.
                    SetItemAllAdvancedValue();

                    // Any real change enables the apply button, including changes made by the
                    // aggregate cascade.
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }

        }

        /// <summary>
        /// マルチコア処理表示非表示
        /// </summary> 
        public ENUM_COMMON_ITEM_SUPPORT ItemCoreMultiProcessignSupport
        {
            get { return this._ItemCoreMultiProcessignSupport; }
            set
            {
                // Changing visibility does not call SetItemAllAdvancedValue, so the aggregate
                // reflects the new set of shown items only after some item value next changes.
                if (this._ItemCoreMultiProcessignSupport != value)
                {
                    this._ItemCoreMultiProcessignSupport = value;
                    OnPropertyChanged("ItemCoreMultiProcessignSupport");
                }
            }
        }

        /// <summary>
        /// マルチプロセス機能　設定を有効にするには、再起動が必要な場合、true
        /// 必要ない場合、Enum_False
        /// </summary>
        public EnumTrueFalse ItemCoreMultiProcessignReboot { get; set; }

        /// <summary>
        /// Webカメラ動作値
        /// </summary>
        public int ItemWebCameraValue
        {
            get { return this._ItemWebCameraValue; }
            set
            {
                if (this._ItemWebCameraValue != value)
                {
                    // Same order as the multi-core setter: store, notify, recompute the aggregate,
                    // then enable apply.
                    this._ItemWebCameraValue = value;
                    OnPropertyChanged("ItemWebCameraValue");
                    SetItemAllAdvancedValue();

                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Webカメラ動作表示非表示
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemWebCameraSupport
        {
            get { return this._ItemWebCameraSupport; }
            set
            {
                if (this._ItemWebCameraSupport != value)
                {
                    this._ItemWebCameraSupport = value;
                    OnPropertyChanged("ItemWebCameraSupport");
                }
            }
        }

        /// <summary>
        /// Webカメラ動作　設定を有効にするには、再起動が必要な場合、true
        /// 必要ない場合、Enum_False
        /// </summary>
        public EnumTrueFalse ItemWebCameraReboot { get; set; }

        /// <summary>
        /// 電源ボタン値
        /// </summary>
        public int ItemPowerButtonLampValue
        {
            get { return this._ItemPowerButtonLampValue; }
            set
            {
                if (this._ItemPowerButtonLampValue != value)
                {
                    this._ItemPowerButtonLampValue = value;
                    // Mirrors the value into the button settings model before notifying; since the
                    // field is already updated, a write-back of the same value into this setter
                    // stops at the guard above.
                    ButtonSettingViewModel.Instance.InfoModel.ItemPowerButtonLampValue = value;
                    OnPropertyChanged("ItemPowerButtonLampValue");
                    SetItemAllAdvancedValue();

                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// 電源ボタンランプ表示非表示
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemPowerButtonLampSupport
        {
            get { return this._ItemPowerButtonLampSupport; }
            set
            {
                if (this._ItemPowerButtonLampSupport != value)
                {
                    this._ItemPowerButtonLampSupport = value;
                    OnPropertyChanged("ItemPowerButtonLampSupport");
                }
            }
        }

        /// <summary>
        /// 電源ボタンランプ　設定を有効にするには、再起動が必要な場合、true
        /// 必要ない場合、Enum_False
        /// </summary>
        public EnumTrueFalse ItemPowerButtonLampReboot { get; set; }

        /// <summary>
        /// SDホストコントローラ値
        /// </summary>
        public int ItemSDHostControllerValue
        {
            get { return this._ItemSDHostControllerValue; }
            set
            {
                if (this._ItemSDHostControllerValue != value)
                {
                    // Stored before the recompute so that SetItemAllAdvancedValue reads the new
                    // value through the getter.
                    this._ItemSDHostControllerValue = value;

                    OnPropertyChanged("ItemSDHostControllerValue");
                    SetItemAllAdvancedValue();

                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// SDホストコントローラ表示非表示
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemSDHostControllerSupport
        {
            get { return this._ItemSDHostControllerSupport; }
            set
            {
                if (this._ItemSDHostControllerSupport != value)
                {
                    this._ItemSDHostControllerSupport = value;
                    OnPropertyChanged("ItemSDHostControllerSupport");
                }
            }
        }

        /// <summary>
        /// SDホストコントローラ　設定を有効にするには、再起動が必要な場合、true
        /// 必要ない場合、Enum_False
        /// </summary>
        public EnumTrueFalse ItemSDHostControllerReboot { get; set; }

        /// <summary>
        /// WirelessWAN値
        /// </summary>
        public int ItemWirelessWANValue
        {
            get { return this._ItemWirelessWANValue; }
            set
            {
                if (this._ItemWirelessWANValue != value)
                {
                    // The cascade reaches this setter only when ItemWirelessWANSupport is
                    // Support_Show.
                    this._ItemWirelessWANValue = value;
                    OnPropertyChanged("ItemWirelessWANValue");
                    SetItemAllAdvancedValue();

                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Wireless WAN表示非表示
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemWirelessWANSupport
        {
            get { return this._ItemWirelessWANSupport; }
            set
            {
                if (this._ItemWirelessWANSupport != value)
                {
                    this._ItemWirelessWANSupport = value;
                    OnPropertyChanged("ItemWirelessWANSupport");
                }
            }
        }

        /// <summary>
        /// Wireless WAN　設定を有効にするには、再起動が必要な場合、true
        /// 必要ない場合、Enum_False
        /// </summary>
        public EnumTrueFalse ItemWirelessWANReboot { get; set; }

        /// <summary>
        /// ターボブースト値
        /// </summary>
        public int ItemTurboBoostValue
        {
            get { return this._ItemTurboBoostValue; }
            set
            {
                if (this._ItemTurboBoostValue != value)
                {
                    // Like the other item setters, this triggers a recompute that may rewrite
                    // ItemAllAdvancedValue and, through its cascade, other shown items.
                    this._ItemTurboBoostValue = value;
                    OnPropertyChanged("ItemTurboBoostValue");
                    SetItemAllAdvancedValue();

                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// ターボ・ブースト表示非表示
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemTurboBoostSupport
        {
            get { return this._ItemTurboBoostSupport; }
            set
            {
                if (this._ItemTurboBoostSupport != value)
                {
                    this._ItemTurboBoostSupport = value;
                    OnPropertyChanged("ItemTurboBoostSupport");
                }
            }
        }

        /// <summary>
        /// ターボ・ブースト　設定を有効にするには、再起動が必要な場合、true
        /// 必要ない場合、Enum_False
        /// </summary>
        public EnumTrueFalse ItemTurboBoostReboot { get; set; }

        /// <summary>
        /// メモリ性能優先
        /// </summary>
        public int ItemMemoryPerformanceValue
        {
            get { return this._ItemMemoryPerformanceValue; }
            set
            {
                if (this._ItemMemoryPerformanceValue != value)
                {
                    // The stored value uses the inverted encoding; the recompute reads 1 as 0 and
                    // every other value as 1.
                    this._ItemMemoryPerformanceValue = value;
                    OnPropertyChanged("ItemMemoryPerformanceValue");
                    SetItemAllAdvancedValue();

                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// The constructor creates it empty; nothing in this class adds to it or checks
        /// ItemMemoryPerformanceValue against it.
        /// </summary>
        public ObservableCollection<SettingModel> ItemMemoryPerformanceList { get; set; }

        /// <summary>
        /// メモリ性能優先表示非表示
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemMemoryPerformanceSupport
        {
            get { return this._ItemMemoryPerformanceSupport; }
            set
            {
                if (this._ItemMemoryPerformanceSupport != value)
                {
                    this._ItemMemoryPerformanceSupport = value;
                    OnPropertyChanged("ItemMemoryPerformanceSupport");
                }
            }
        }

        /// <summary>
        /// メモリ性能優先　設定を有効にするには、再起動が必要な場合、true
        /// 必要ない場合、Enum_False
        /// </summary>
        public EnumTrueFalse ItemMemoryPerformanceReboot { get; set; }
       
        /// <summary>
        /// 危機的バッテリWake Up
        /// </summary>
        public int ItemCriticalBatteryWakeupValue
        {
            get { return this._ItemCriticalBatteryWakeupValue; }
            set
            {
                if (this._ItemCriticalBatteryWakeupValue != value)
                {
                    // The last item in both the cascade and the recompute order.
                    this._ItemCriticalBatteryWakeupValue = value;
                    OnPropertyChanged("ItemCriticalBatteryWakeupValue");
                    SetItemAllAdvancedValue();

                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// 危機的バッテリWake Up表示非表示
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemCriticalBatteryWakeupSupport
        {
            get { return this._ItemCriticalBatteryWakeupSupport; }
            set
            {
                if (this._ItemCriticalBatteryWakeupSupport != value)
                {
                    this._ItemCriticalBatteryWakeupSupport = value;
                    OnPropertyChanged("ItemCriticalBatteryWakeupSupport");
                }
            }
        }

        /// <summary>
        /// 危機的バッテリWake Up　設定を有効にするには、再起動が必要な場合、true
        /// 必要ない場合、Enum_False
        /// </summary>
        public EnumTrueFalse ItemCriticalBatteryWakeupReboot { get; set; }
        #endregion


        /// <summary>
        /// Constructor
        /// </summary>
        public AdvancedModel()
            : base()
        {
            // Only the list and the reboot flags are set here; values and supports keep their
            // field initializers, so no setter runs and the apply button is untouched during
            // construction.
            ItemMemoryPerformanceList = new ObservableCollection<SettingModel>();

            // The reboot flags are plain auto-properties with no change notification, and each
            // starts at Enum_False.
            this.ItemCoreMultiProcessignReboot = EnumTrueFalse.Enum_False;
            this.ItemWebCameraReboot = EnumTrueFalse.Enum_False;
            this.ItemPowerButtonLampReboot = EnumTrueFalse.Enum_False;
            this.ItemSDHostControllerReboot = EnumTrueFalse.Enum_False;
            this.ItemTurboBoostReboot = EnumTrueFalse.Enum_False;
            this.ItemWirelessWANReboot = EnumTrueFalse.Enum_False;
            this.ItemMemoryPerformanceReboot = EnumTrueFalse.Enum_False;
            this.ItemCriticalBatteryWakeupReboot = EnumTrueFalse.Enum_False;
        }

        /// <summary>
        /// 全てを元に戻すのラジオボタンの選択状況を設定する
        /// </summary>
        private void SetItemAllAdvancedValue()
        {
            // Stays -1 when no item is shown; bSameValue then remains true and the final step
            // turns -1 into 2, not 0.
            int nLastValue = -1;
            // Set at the first shown item, whose value becomes the reference that each later shown
            // item is compared with.
            bool bFirst = false;
            // 全て同じ場合true
            bool bSameValue = true;
            {
                // マルチコア処理
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == ItemCoreMultiProcessignSupport)
                {
                    // 2個目から、前の値と比較する
                    if (true == bFirst && nLastValue != ItemCoreMultiProcessignValue)
                        bSameValue = false;
                    else
                    {
                        // Only reached while values still match, so nLastValue keeps the first
                        // shown value; once bSameValue is false nothing sets it back to true.
                        nLastValue = ItemCoreMultiProcessignValue;
                        bFirst = true;
                    }
                }

                // Webカメラ動作値
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == ItemWebCameraSupport)
                {
                    // 2個目から、前の値と比較する
                    if (true == bFirst && nLastValue != ItemWebCameraValue)
                        bSameValue = false;
                    else
                    {
                        nLastValue = ItemWebCameraValue;
                        bFirst = true;
                    }
                }

                // 電源ボタン値
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == ItemPowerButtonLampSupport)
                {
                    // 2個目から、前の値と比較する
                    if (true == bFirst && nLastValue != ItemPowerButtonLampValue)
                        bSameValue = false;
                    else
                    {
                        nLastValue = ItemPowerButtonLampValue;
                        bFirst = true;
                    }
                }

                // SDホストコントローラ値
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == ItemSDHostControllerSupport)
                {
                    // 2個目から、前の値と比較する
                    if (true == bFirst && nLastValue != ItemSDHostControllerValue)
                        bSameValue = false;
                    else
                    {
                        nLastValue = ItemSDHostControllerValue;
                        bFirst = true;
                    }
                }

                // WirelessWAN値
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == ItemWirelessWANSupport)
                {
                    // 2個目から、前の値と比較する
                    if (true == bFirst && nLastValue != ItemWirelessWANValue)
                        bSameValue = false;
                    else
                    {
                        nLastValue = ItemWirelessWANValue;
                        bFirst = true;
                    }
                }

                // ターボブースト値
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == ItemTurboBoostSupport)
                {
                    // 2個目から、前の値と比較する
                    if (true == bFirst && nLastValue != ItemTurboBoostValue)
                        bSameValue = false;
                    else
                    {
                        nLastValue = ItemTurboBoostValue;
                        bFirst = true;
                    }
                }

                // メモリ性能優先
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == ItemMemoryPerformanceSupport)
                {
                    // ここは画面表示と値は逆
                    int nMemoryPerformanceValue = 1 == ItemMemoryPerformanceValue ? 0 : 1;
                    // 2個目から、前の値と比較する
                    if (true == bFirst && nLastValue != nMemoryPerformanceValue)
                    {
                        // Compared in the mapped form, so this item counts as equal to the others
                        // when it is stored inverted.
                        bSameValue = false;
                    }
                    else
                    {
                        // Stored 1 maps to 0, and stored 2 or 0 maps to 1.
                        nLastValue = nMemoryPerformanceValue;
                        bFirst = true;
                    }
                }

                // 危機的バッテリWake Up
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == ItemCriticalBatteryWakeupSupport)
                {
                    // 2個目から、前の値と比較する
                    if (true == bFirst && nLastValue != ItemCriticalBatteryWakeupValue)
                        bSameValue = false;
                    else
                    {
                        // After this last check, nLastValue holds the first shown item's value, or
                        // -1 if none was shown.
                        nLastValue = ItemCriticalBatteryWakeupValue;
                        bFirst = true;
                    }
                }
            }

            // 全て同じでない場合
            if (false == bSameValue)
            {
                // まだボタンを選択していない
                ItemAllAdvancedValue = 1;
            }
            else
            {
                // A shared 0 gives 0 and any other shared value gives 2; for example, multi-core
                // 1, web camera 1 and memory stored 2 (mapped to 1) leave nLastValue at 1, so the
                // aggregate becomes 2, and the setter's guard skips the cascade when the result
                // equals the stored value.
                ItemAllAdvancedValue = 0 == nLastValue ? 0 : 2;
            }
        }
    }
}
