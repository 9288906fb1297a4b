using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;

namespace LanvoLor.ViewModel
{
    /// <summary>
    /// VM: BootViewModel 起動設定
    /// </summary>
    public class BootViewModel : BaseViewModel
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static BootViewModel _Instance;

        /// <summary>
        /// 上画像クリック
        /// </summary>
        private RelayCommand _UpCommand;

        /// <summary>
        /// 下画像クリック
        /// </summary>
        private RelayCommand _DownCommand;

        /// <summary>
        /// 画面データ
        /// </summary>
        private BootModel _InfoModel;
        /// <summary>
        /// Change notification is raised only when a different model reference is assigned;
        /// ToGetData creates the model once and then refills it, so bindings keep pointing at the
        /// same object.
        /// </summary>
        public BootModel InfoModel { get { return _InfoModel; } set { if (_InfoModel != value) { _InfoModel = value; this.OnPropertyChanged("InfoModel"); } } }

        /// <summary>
        /// 单例
        /// </summary>
        public static BootViewModel Instance
        {
            // The instance is created on first access. The private constructor means every caller
            // shares this one view model and its single BootControl.
            get
            {
                if (_Instance == null) {
                    _Instance = new BootViewModel();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// 上画像クリック
        /// </summary>
        public ICommand UpCommand
        {
            get
            {
                // The command is built on the first read and cached. Its handler does nothing when
                // the list is null or empty, when there is no selection, or when the selected
                // entry is already first.
                return _UpCommand ?? (_UpCommand = new RelayCommand(
                    (param) =>
                    {
                        //起動優先項目リストを取得する。
                        if (InfoModel.ItemBootPriorityList != null && InfoModel.ItemBootPriorityList.Count > 0)
                        {
                            // Work on a copy so the swap happens off the bound collection; the
                            // bound list is then cleared and refilled, which keeps the collection
                            // instance the view is bound to. The two moved entries are new items,
                            // so their new Index does not reach the items the data access holds.
                            var itemList = new List<SettingModel>();
                            itemList.AddRange(InfoModel.ItemBootPriorityList);
                            // The selected entry is looked up by Value. With duplicate values the
                            // first match wins, and with no match the result is null.
                            SettingModel item = itemList.FirstOrDefault(p => p.Value == InfoModel.ItemBootPrioritySelectValue);
                            // The position comes from the stored index, while the moved Text and
                            // Value come from the entry found by Value, so both must name the same
                            // entry. Example: with [A(Index 0), B(1), C(2)] and B selected at 1,
                            // the swap gives [B(0), A(1), C(2)]. The Index values stay with their
                            // slots, and only Text and Value change places.
                            int selectIndex = InfoModel.ItemBootPrioritySelectIndex;
                            // An index of -1 means nothing is selected, and a null item means the
                            // selected value is no longer in the list. In either case the list is
                            // left as it is.
                            if (null == item || -1 == selectIndex)
                            {
                                return;
                            }

                            //選択された項目が一番最初ではない場合
                            if (selectIndex > 0)
                            {
                                //元の一つ目の項目の「Index」を変数に保存する。
                                int indexTemp = itemList[selectIndex - 1].Index;
                                //元の一つ目の項目を保存する。
                                itemList[selectIndex] = new SettingModel { Text = itemList[selectIndex - 1].Text, Value = itemList[selectIndex - 1].Value };
                                //選択された項目を一つ目にする項目を保存する。
                                itemList[selectIndex - 1] = new SettingModel { Text = item.Text, Value = item.Value };
                                //選択された項目の「Index」を一つ目の項目の「Index」に変更する。
                                itemList[selectIndex].Index = item.Index;
                                //A.2.3 操作する前の一つ目の項目の「Index」に変更する。
                                itemList[selectIndex - 1].Index = indexTemp;

                                //起動優先項目リストをクリア処理
                                InfoModel.ItemBootPriorityList.Clear();

                                //起動優先項目リストを更新する
                                itemList.ForEach(p =>
                                {
                                    // Entries are added back in the swapped order, so the view
                                    // shows the new order in the same collection instance.
                                    InfoModel.ItemBootPriorityList.Add(p);
                                });

                                //選択値と選択項目の変更
                                InfoModel.ItemBootPrioritySelectValue = item.Value;
                                // The selection moves with the entry, to index selectIndex-1
                                // holding the same Value. The scroll call that follows is queued
                                // through the dispatcher with BeginInvoke, so it runs after this
                                // handler returns and scrolls to whatever item the ListBox has
                                // selected at that time.
                                InfoModel.ItemBootPrioritySelectIndex = selectIndex - 1;

                                ((BootControl)TabContent).BootProrityListBox.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new System.Threading.ThreadStart(
                                    delegate() { ((BootControl)TabContent).BootProrityListBox.ScrollIntoView(((BootControl)TabContent).BootProrityListBox.SelectedItem); }
                                    ));

                                // The Apply button is enabled only when an entry has actually
                                // moved. A click on the first entry returns earlier without
                                // reaching this line.
                                MainWindowViewModel.Instance.ApplyButtonEnable = true;
                            }
                        }
                    }
                    ));
            }
        }

        /// <summary>
        /// 下画像クリック
        /// </summary>
        public ICommand DownCommand
        {
            get
            {
                // This is the mirror of UpCommand, swapping with the next entry. Example: with
                // [A(0), B(1), C(2)] and B selected, the result is [A(0), C(1), B(2)] and the
                // selection moves to 2. Nothing happens when the last entry is selected.
                return _DownCommand ?? (_DownCommand = new RelayCommand(
                    (param) =>
                    {
                        //起動優先項目リストを取得する。 
                        if (InfoModel.ItemBootPriorityList != null && InfoModel.ItemBootPriorityList.Count > 0)
                        {
                            var itemList = new List<SettingModel>();
                            itemList.AddRange(InfoModel.ItemBootPriorityList);
                            SettingModel item = itemList.FirstOrDefault(p => p.Value == InfoModel.ItemBootPrioritySelectValue);
                            int selectIndex = InfoModel.ItemBootPrioritySelectIndex;
                            // The same guard as in UpCommand: without a selection or a matching
                            // value, nothing changes.
                            if (null == item || -1 == selectIndex)
                            {
                                return;
                            }

                            //選択された項目が一番最後ではない場合
                            if (selectIndex < InfoModel.ItemBootPriorityList.Count - 1)
                            {
                                //元の一つ目の項目の「Index」を変数に保存する。
                                int indexTemp = itemList[selectIndex + 1].Index;
                                //元の一つ目の項目を保存する。
                                itemList[selectIndex] = new SettingModel { Text = itemList[selectIndex + 1].Text, Value = itemList[selectIndex + 1].Value };
                                //選択された項目を一つ目にする項目を保存する。
                                itemList[selectIndex + 1] = new SettingModel { Text = item.Text, Value = item.Value };
                                //選択された項目の「Index」を一つ目の項目の「Index」に変更する。
                                itemList[selectIndex].Index = item.Index;
                                //A.2.3 操作する前の一つ目の項目の「Index」に変更する。
                                itemList[selectIndex + 1].Index = indexTemp;

                                //起動優先項目リストをクリア処理
                                InfoModel.ItemBootPriorityList.Clear();

                                //起動優先項目リストを更新する
                                itemList.ForEach(p =>
                                {
                                    // Refilling the bound collection in place keeps the view's
                                    // binding on the same list instance.
                                    InfoModel.ItemBootPriorityList.Add(p);
                                });

                                //選択値と選択項目の変更
                                InfoModel.ItemBootPrioritySelectValue = item.Value;
                                // The selection follows the moved entry down one slot.
                                InfoModel.ItemBootPrioritySelectIndex = selectIndex + 1;

                                ((BootControl)TabContent).BootProrityListBox.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new System.Threading.ThreadStart(
                                    delegate() { ((BootControl)TabContent).BootProrityListBox.ScrollIntoView(((BootControl)TabContent).BootProrityListBox.SelectedItem); }
                                    ));

                                // The Apply button is marked enabled only after a real move.
                                MainWindowViewModel.Instance.ApplyButtonEnable = true;
                            }
                        }
                    }
                    ));
            }
        }

        /// <summary>
        /// コンストラクタメソッド
        /// </summary>
        private BootViewModel()
        {
            //Viewの構築処理
            TabContent = new BootControl();
            // Setting DataContext to this view model lets BootControl bind to InfoModel and to
            // UpCommand and DownCommand.
            TabContent.DataContext = this;
        }

        #region override

        /// <summary>
        /// Load系関数
        /// </summary>
        public override void ToGetData()
        {
            // The model is created only on the first load. Later loads overwrite its properties,
            // which keeps the bound collection instance.
            if (null == InfoModel)
            {
                InfoModel = new BootModel();
            }

            //データ取得
            TabSupportType = InfoModel.TabSupportType = BootDataAccess.Instance.CurrentInfo.TabSupportType;
            //表示する場合
            if (InfoModel.TabSupportType != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
            {
                // When the tab is hidden, the name, the launch name and every item are skipped,
                // and InfoModel keeps whatever it held before.
                TabName = InfoModel.TabName = BootDataAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = BootDataAccess.Instance.CurrentInfo.TabLaunchName;

                //ブートデバイス優先順位
                InfoModel.ItemBootPrioritySupport = BootDataAccess.Instance.CurrentInfo.ItemBootPrioritySupport;
                // The support flag is always copied, but the list is rebuilt only when the item is
                // not hidden.
                if (InfoModel.ItemBootPrioritySupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    //起動優先項目リストをクリア処理
                    InfoModel.ItemBootPriorityList.Clear();

                    //System.Collections.ObjectModel.ObservableCollection<SettingModel>型から 
                    //System.Collections.Generic.List<SettingModel>型を返す
                    BootDataAccess.Instance.CurrentInfo.ItemBootPriorityList.ToList().ForEach(p =>
                    {
                        // These are the same SettingModel objects that CurrentInfo holds;
                        // UpCommand later replaces the moved ones with new instances.
                        InfoModel.ItemBootPriorityList.Add(p);
                    });
                    // The source list must hold at least one entry, because ElementAt(0) throws on
                    // an empty sequence. The first entry becomes the selection.
                    InfoModel.ItemBootPrioritySelectValue = InfoModel.ItemBootPriorityList.ElementAt(0).Value;
                    InfoModel.ItemBootPrioritySelectIndex = 0;
                }

                //ブートスピード
                InfoModel.ItemBootSpeedSupport = BootDataAccess.Instance.CurrentInfo.ItemBootSpeedSupport;
                // The speed value and its choices are loaded only when the item is not hidden.
                if (InfoModel.ItemBootSpeedSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    //「ブートスピード」選択値
                    InfoModel.ItemBootSpeedValue = BootDataAccess.Instance.CurrentInfo.ItemBootSpeedValue;
                    //「ブートスピード」にリストはデータベースによって取得する。
                    InfoModel.ItemBootSpeedList = BootDataAccess.Instance.CurrentInfo.ItemBootSpeedList;
                }

                //パネルオープン時の起動
                InfoModel.ItemPanelOpenPowerOnSupport = BootDataAccess.Instance.CurrentInfo.ItemPanelOpenPowerOnSupport;
                // The panel-open power-on value and its type are read only for a visible item.
                if (InfoModel.ItemPanelOpenPowerOnSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    InfoModel.ItemPanelOpenPowerOnValue = BootDataAccess.Instance.CurrentInfo.ItemPanelOpenPowerOnValue;
                    InfoModel.ItemPanelOpenPowerOnType = BootDataAccess.Instance.CurrentInfo.ItemPanelOpenPowerOnType;
                }

                //USBメモリから起動

                InfoModel.ItemUSBMemoryBootSupport = BootDataAccess.Instance.CurrentInfo.ItemUSBMemoryBootSupport;
                // The USB memory boot value and its list are read only when the item is not
                // hidden.
                if (InfoModel.ItemUSBMemoryBootSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    InfoModel.ItemUSBMemoryBootValue = BootDataAccess.Instance.CurrentInfo.ItemUSBMemoryBootValue;
                    InfoModel.ItemUSBMemoryBootList = BootDataAccess.Instance.CurrentInfo.ItemUSBMemoryBootList;
                }

                //ACアダプタ挿抜時の起動
                InfoModel.ItemBootPowerOnByACSupport = BootDataAccess.Instance.CurrentInfo.ItemBootPowerOnByACSupport;
                // Only the value is copied for the AC adapter item, and only when it is not
                // hidden.
                if (InfoModel.ItemBootPowerOnByACSupport != ENUM_COMMON_ITEM_SUPPORT.Support_Hide)
                {
                    InfoModel.ItemBootPowerOnByACValue = BootDataAccess.Instance.CurrentInfo.ItemBootPowerOnByACValue;
                }
            }
        }

        /// <summary>
        /// Save系関数
        /// </summary>
        public override bool ToSave()
        {
            // The result is whatever BootDataAccess reports for saving the current model.
            return BootDataAccess.Instance.ToSaveData(InfoModel);
        }

        /// <summary>
        /// Reset系関数
        /// </summary>
        public override void ToDoDefault()
        {
            //ブートデバイス優先順位
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemBootPrioritySupport)
            {
                // Only Support_Show items are reset. The list is rebuilt only when CheckListEquals
                // reports a difference from the default, so an unchanged list does not enable
                // Apply.
                if (!(BootDataAccess.Instance.CheckListEquals(InfoModel.ItemBootPriorityList, BootDataAccess.Instance.DefaultInfo.ItemBootPriorityList)))
                {
                    //起動優先項目リストをクリア処理
                    InfoModel.ItemBootPriorityList.Clear();

                    //defaultのデータを起動優先項目リストに追加
                    BootDataAccess.Instance.DefaultInfo.ItemBootPriorityList.ToList().ForEach(p =>
                    {
                        // New SettingModel copies are added, so later moves or edits do not change
                        // the entries in DefaultInfo.
                        InfoModel.ItemBootPriorityList.Add(new SettingModel()
                        {
                            Index = p.Index,
                            Text = p.Text,
                            Value = p.Value
                        });
                    });
                    // After a reset, the first default entry is selected, which needs a non-empty
                    // default list for ElementAt(0).
                    InfoModel.ItemBootPrioritySelectValue = InfoModel.ItemBootPriorityList.ElementAt(0).Value;
                    InfoModel.ItemBootPrioritySelectIndex = 0;

                    //保存ボタン状態を変更に
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }

            //ブートスピード
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemBootSpeedSupport)
            {
                // The boot speed is reset only when its support is Support_Show.
                InfoModel.ItemBootSpeedValue = BootDataAccess.Instance.DefaultInfo.ItemBootSpeedValue;
            }

            //パネルオープン時の起動
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemPanelOpenPowerOnSupport)
            {
                InfoModel.ItemPanelOpenPowerOnValue = BootDataAccess.Instance.DefaultInfo.ItemPanelOpenPowerOnValue;
            }

            //USBメモリから起動
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemUSBMemoryBootSupport)
            {
                InfoModel.ItemUSBMemoryBootValue = BootDataAccess.Instance.DefaultInfo.ItemUSBMemoryBootValue;
            }

            //ACアダプタ挿抜時の起動
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemBootPowerOnByACSupport)
            {
                InfoModel.ItemBootPowerOnByACValue = BootDataAccess.Instance.DefaultInfo.ItemBootPowerOnByACValue;
            }
        }
    }
    #endregion
}
