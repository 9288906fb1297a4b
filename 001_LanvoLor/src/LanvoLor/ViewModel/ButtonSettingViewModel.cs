using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LanvoLor.Base;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;
using EltaLin;

namespace LanvoLor.ViewModel
{
    public class ButtonSettingViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Built once by LoadFileDialog and reused for every browse, so filter and directory
        /// settings persist between uses.
        /// </summary>
        private Microsoft.Win32.OpenFileDialog _openFileDialog = null;

        /// <summary>
        /// Backing field for the lazily created single instance.
        /// </summary>
        private static ButtonSettingViewModel _Instance = null;
        private RelayCommand _browseCommand = null;
        private RelayCommand _SOLVIMEXButtonDefaultCommand = null;
        private RelayCommand _HotkeySettingCommand = null;

        #endregion

        #region Properties
        private ButtonSettingModel _InfoModel;
        /// <summary>
        /// Change notification is raised only when a different model object is assigned; ToGetData
        /// mostly refills the existing model's fields instead.
        /// </summary>
        public ButtonSettingModel InfoModel { get { return _InfoModel; } set { if (_InfoModel != value) { _InfoModel = value; this.OnPropertyChanged("InfoModel"); } } }
        #endregion

        #region Command
        /// <summary>
        /// The constructor is private, so this getter is the only way to obtain an instance; the
        /// first read creates it, along with its dialog and view.
        /// </summary>
        public static ButtonSettingViewModel Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new ButtonSettingViewModel();
                }
                return _Instance;
            }
        }

        public ICommand BrowseCommand
        {
            get
            {
                // The command is built on first read and cached; the dialog's return value is
                // ignored because the chosen file is handled in its FileOk handler.
                return _browseCommand ?? (_browseCommand = new RelayCommand(param =>
                     {
                         this._openFileDialog.ShowDialog();
                     }));
            }
        }

        public ICommand SOLVIMEXButtonDefaultCommand
        {
            get
            {
                return _SOLVIMEXButtonDefaultCommand ?? (_SOLVIMEXButtonDefaultCommand = new RelayCommand(param =>
                     {
                         ToDoSOLVIMEXButtonDefault();
                     }));
            }
        }

        public ICommand HotkeySettingCommand
        {
            get
            {
                return _HotkeySettingCommand ?? (_HotkeySettingCommand = new RelayCommand(param =>
                    {
                        ToDoLaunchHotkeySetting();
                    }));
            }
        }
        #endregion

        #region ctor
        private ButtonSettingViewModel()
        {
            LoadFileDialog();
            // The view is created here with this instance as its DataContext, so the single view
            // model owns a single view, exposed through TabContent.
            TabContent = new ButtonSettingControl() { DataContext = this };
        }
        #endregion

        #region Private Method
        /// <summary>
        /// 讀取檔案開啟對話盒
        /// </summary>
        private void LoadFileDialog()
        {
            // Any exception while building the dialog is caught and discarded, leaving the field
            // in whatever state had been reached.
            try
            {
                _openFileDialog = new Microsoft.Win32.OpenFileDialog();
                _openFileDialog.DereferenceLinks = false;
                _openFileDialog.Multiselect = false;
                _openFileDialog.InitialDirectory = @"C:\";
                _openFileDialog.Filter = "EXE File|*.exe|All files|*.*";
                _openFileDialog.RestoreDirectory = true;
                _openFileDialog.FilterIndex = 1;

                _openFileDialog.FileOk += (sender, e) =>
                {
                    // Only the first entry whose Value equals the selected list value is updated;
                    // if none matches, nothing changes. Picking C:\Tools\app.exe sets that entry's
                    // description to "app.exe", its target path to the full path, and clears its
                    // option.
                    foreach (SOLVIMEXButtonModel item in InfoModel.ItemSOLVIMEXButtonList)
                    {
                        if (item.Value == InfoModel.ItemSOLVIMEXButtonListValue)
                        {
                            item.SOLVIMEXButtonDescription = _openFileDialog.SafeFileName;
                            item.SOLVIMEXButtonTargetPath = _openFileDialog.FileName;
                            item.SOLVIMEXButtonOption = string.Empty;
                            break;
                        }
                    }
                };
            }
            catch
            {
            }
        }

        /// <summary>
        /// 恢復SOLVIMEX Button對應功能的預設值
        /// </summary>
        private void ToDoSOLVIMEXButtonDefault()
        {
            // Entries are paired by position, not by Value. ToList copies references to the same
            // item objects, so the assignments reach InfoModel's items; the current list needs at
            // least as many entries as the default list or ElementAt throws, and any extra current
            // entries stay unchanged.
            List<SOLVIMEXButtonModel> DefaultList = ButtonSettingAccess.Instance.DefaultInfo.ItemSOLVIMEXButtonList.ToList();
            List<SOLVIMEXButtonModel> CurrentList = InfoModel.ItemSOLVIMEXButtonList.ToList();

            for (int i = 0; i < DefaultList.Count; i++)
            {
                CurrentList.ElementAt(i).DefaultFunctionListValue = DefaultList.ElementAt(i).DefaultFunctionListValue;
                CurrentList.ElementAt(i).SOLVIMEXButtonDescription = DefaultList.ElementAt(i).SOLVIMEXButtonDescription;
                CurrentList.ElementAt(i).SOLVIMEXButtonTargetPath = DefaultList.ElementAt(i).SOLVIMEXButtonTargetPath;
                CurrentList.ElementAt(i).SOLVIMEXButtonOption = DefaultList.ElementAt(i).SOLVIMEXButtonOption;
            }
        }

        /// <summary>
        /// 啟動Hotkey Setting
        /// </summary>
        private void ToDoLaunchHotkeySetting()
        {
            ButtonSettingAccess.Instance.LaunchHotkeySetting();
        }
        #endregion

        #region  Override Method
        /// <summary>
        /// 執行讀取資訊
        /// </summary>
        public override void ToGetData()
        {
            // The model is created on the first load and reused afterwards.
            if (null == InfoModel)
            {
                InfoModel = new ButtonSettingModel();
            }

            // The chained assignment sets both the base class's TabSupportType and the model's
            // copy; for a hidden tab the remaining fields keep whatever values they held before.
            TabSupportType = InfoModel.TabSupportType = ButtonSettingAccess.Instance.CurrentInfo.TabSupportType;
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.TabSupportType)
            {
                TabName = InfoModel.TabName = ButtonSettingAccess.Instance.CurrentInfo.TabName;
                TabLaunchName = InfoModel.TabLaunchName = ButtonSettingAccess.Instance.CurrentInfo.TabLaunchName;

                //FunctionButtonEnable
                InfoModel.ItemFunctionButtonEnableSupport = ButtonSettingAccess.Instance.CurrentInfo.ItemFunctionButtonEnableSupport;
                // Each item's support flag is always copied, but its value only when the item is
                // not hidden.
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemFunctionButtonEnableSupport)
                {
                    InfoModel.ItemFunctionButtonEnableValue = ButtonSettingAccess.Instance.CurrentInfo.ItemFunctionButtonEnableValue;
                }

                //FunctionButtonBeep
                InfoModel.ItemFunctionButtonBeepSupport = ButtonSettingAccess.Instance.CurrentInfo.ItemFunctionButtonBeepSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemFunctionButtonBeepSupport)
                {
                    InfoModel.ItemFunctionButtonBeepValue = ButtonSettingAccess.Instance.CurrentInfo.ItemFunctionButtonBeepValue;
                }

                //PowerButtonLamp
                InfoModel.ItemPowerButtonLampSupport = ButtonSettingAccess.Instance.CurrentInfo.ItemPowerButtonLampSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemPowerButtonLampSupport)
                {
                    InfoModel.ItemPowerButtonLampValue = ButtonSettingAccess.Instance.CurrentInfo.ItemPowerButtonLampValue;
                }

                //SOLVIMEXButton
                InfoModel.ItemSOLVIMEXButtonSupport = ButtonSettingAccess.Instance.CurrentInfo.ItemSOLVIMEXButtonSupport;
                if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != InfoModel.ItemSOLVIMEXButtonSupport)
                {
                    // The list is rebuilt from scratch, and each entry is added as the result of
                    // its Clone() call rather than as the item enumerated from CurrentInfo.
                    InfoModel.ItemSOLVIMEXButtonList.Clear();
                    ButtonSettingAccess.Instance.CurrentInfo.ItemSOLVIMEXButtonList.ToList().ForEach((p) =>
                    {
                        InfoModel.ItemSOLVIMEXButtonList.Add((SOLVIMEXButtonModel)p.Clone());
                    });

                    InfoModel.ItemSOLVIMEXButtonListValue = ButtonSettingAccess.Instance.CurrentInfo.ItemSOLVIMEXButtonListValue;
                    InfoModel.ItemDefaultFunctionSupport = ButtonSettingAccess.Instance.CurrentInfo.ItemDefaultFunctionSupport;
                }
            }
        }

        /// <summary>
        /// 執行設定至預設值
        /// </summary>
        public override void ToDoDefault()
        {
            //FunctionButtonEnable
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemFunctionButtonEnableSupport)
            {
                // Defaults apply only when support is exactly Support_Show, unlike ToGetData's
                // test against Support_Hide; InfoModel is read without a null check, so ToGetData
                // must already have created it.
                InfoModel.ItemFunctionButtonEnableValue = ButtonSettingAccess.Instance.DefaultInfo.ItemFunctionButtonEnableValue;
            }

            //FunctionButtonBeep
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemFunctionButtonBeepSupport)
            {
                InfoModel.ItemFunctionButtonBeepValue = ButtonSettingAccess.Instance.DefaultInfo.ItemFunctionButtonBeepValue;
            }

            //PowerButtonLamp
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemPowerButtonLampSupport)
            {
                InfoModel.ItemPowerButtonLampValue = ButtonSettingAccess.Instance.DefaultInfo.ItemPowerButtonLampValue;
            }

            //SOLVIMEXButton
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == InfoModel.ItemSOLVIMEXButtonSupport)
            {
                // Uses the same by-index copy as the SOLVIMEX default command, so the same length
                // rule holds.
                ToDoSOLVIMEXButtonDefault(); 
            }
        }

        /// <summary>
        /// 讓畫面上的目前設定值，存到系統中
        /// </summary>
        public override bool ToSave()
        {
            // Returns whatever the access layer reports; InfoModel is passed as it is, with no
            // checks here.
            return ButtonSettingAccess.Instance.ToSaveData(this.InfoModel);
        }
        #endregion
    }
}
