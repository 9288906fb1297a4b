/*
 * Holds the main window state: the ordered list of tab view models, the Apply button's enabled
 * flag, and the Save, Cancel and Apply commands. LoadTabItemsData fills the tab list from each
 * tab's singleton once their data is loaded, keeping only tabs that are not hidden. Apply asks
 * every shown tab to save, reports collected failures in one dialog, then offers a system restart
 * when App.IsNeedRestart is set. Save runs Apply and then shuts the application down, while Cancel
 * shuts down without saving. ToApply sets App.bToApply for its whole duration.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Windows.Input;
using EltaLin;
using LanvoLor.View;
using LanvoLor.Base;
using ZenveLia;
using LanvoLor.DataAccess;

namespace LanvoLor.ViewModel
{
    public class MainWindowViewModel : ModelBase
    {
        #region Instance
        /// <summary>
        /// Created on the first read of Instance; every caller, including the tab view models, then
        /// shares this one object and its tab list.
        /// </summary>
        private static MainWindowViewModel _Instance;
        public static MainWindowViewModel Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new MainWindowViewModel();
                }
                return _Instance;
            }
        }
        #endregion Instance
        #region Field

        /// <summary>
        /// Created empty in the constructor and filled only by LoadTabItemsData; tabs appear in the
        /// order they are added there.
        /// </summary>
        private ObservableCollection<BaseViewModel> _TabViewModelItems = null;

        /// <summary>
        /// Starts false, and ToApply sets it back to false after saving, whatever the outcome.
        /// </summary>
        private Boolean _ApplyButtonEnable = false;

        #endregion Field

        #region Property


        public ObservableCollection<BaseViewModel> TabViewModelItems
        {
            get
            {
                return this._TabViewModelItems;
            }
        }

        public Boolean ApplyButtonEnable
        {
            get
            {
                return this._ApplyButtonEnable;
            }
            set
            {
                // Notifies only on a real change, so setting the same value again causes no
                // rebinding.
                if (this._ApplyButtonEnable != value)
                {
                    this._ApplyButtonEnable = value;
                    this.OnPropertyChanged("ApplyButtonEnable");
                }
            }
        }

        #endregion Property

        #region Command Property and Method

        public ICommand SaveCommand
        {
            get
            {
                // Each command is built on first access and cached, so the bound button always
                // receives the same RelayCommand instance.
                if (this._SaveCommand == null)
                    this._SaveCommand = new RelayCommand(param => this.ToSave());
                return this._SaveCommand;
            }
        }
        private RelayCommand _SaveCommand;

        public ICommand CancelCommand
        {
            get
            {
                if (this._CancelCommand == null)
                    this._CancelCommand = new RelayCommand(param => this.ToCancel());
                return this._CancelCommand;
            }
        }
        private RelayCommand _CancelCommand;

        public ICommand ApplyCommand
        {
            get
            {
                if (this._ApplyCommand == null)
                    this._ApplyCommand = new RelayCommand(param => this.ToApply());
                return this._ApplyCommand;
            }
        }
        private RelayCommand _ApplyCommand;

        private void ToCancel()
        {
            // Ends the application without saving any tab.
            App.Current.Shutdown();
        }

        private void ToSave()
        {
            // Apply runs first so the data is saved before shutdown. Shutdown follows even when a
            // tab failed to save, once ToApply has shown its failure dialog.
            this.ToApply();
            this.ToCancel();
        }

        private void ToApply()
        {
            // Stays true unless some tab's ToSave returns false.
            Boolean bRet = true;
            //for the first apply all save data
            App.bToApply = true;
            try
            {

                // Every tab with Support_Show is saved even after an earlier one fails, and tabs
                // with any other support type are skipped.
                foreach (BaseViewModel item in this.TabViewModelItems)
                {
                    if (item.TabSupportType == ENUM_COMMON_ITEM_SUPPORT.Support_Show)
                    {
                        if (!item.ToSave())
                        {
                            bRet = false;
                        }
                    }
                }

                // Cleared whether or not saving succeeded.
                this.ApplyButtonEnable = false;

                if (!bRet)
                {
                    // Each message collected in App.ExceptionList becomes its own bullet line.
                    // With two messages A and B, the result is the failure text, then a line "  ■
                    // A", then a line "  ■ B".
                    String sMsgError = App.Current.FindResource("Message_Setting_Failed").ToString();
                    try
                    {
                        foreach (SaveSettingsException item in App.ExceptionList)
                        {
                            sMsgError = String.Format("{0}\n  ■ {1}", sMsgError, item.Message);
                        }
                    }
                    catch { } // ignore

                    // Cleared so that the next Apply reports only its own failures.
                    App.ExceptionList.Clear();

                    MessageBoxDlg.Show(sMsgError, MsgBoxImageType.Error);
                }

                // Checked even when saving failed, so a restart can still be offered after the
                // error dialog. Restart errors arrive wrapped as RestartException and are shown
                // here rather than swallowed by the outer catch.
                if (App.IsNeedRestart)
                {
                    try
                    {
                        this.RebootMethod();
                    }
                    catch (RestartException restartExp)
                    {
                        MessageBoxDlg.Show(restartExp.Message, MsgBoxImageType.Error);
                    }
                }
            }
            catch
            {
                //ignore error
            }

            // Reached on every path because the outer catch swallows all exceptions, so the flag
            // does not stay set after a failure.
            App.bToApply = false;
        }

        #endregion Command Property and Method

        #region Constructor
        private MainWindowViewModel()
        {
            // Only the collection is created here. Tabs are added later because their support
            // types come from each tab's loaded data.
            this._TabViewModelItems = new ObservableCollection<BaseViewModel>();
        }

        /// <summary>
        /// The sequence of blocks below fixes the tab order. Each tab is checked in its own try, so
        /// one failing lookup, such as a view model whose InfoModel is still null, is logged and
        /// drops only that tab. The collection is not cleared first, so a second call appends the
        /// same instances again.
        /// </summary>
        public void LoadTabItemsData()
        {
            LogHelper.WriteWithMethod("Enter");
            // When App.bIsOnlyTFK is set, only the General and FunctionKey tabs can appear; all
            // other tabs are not examined.
            if (App.bIsOnlyTFK)
            {
                // get UI data
                try
                {
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                        GeneralViewModel.Instance.InfoModel.TabSupportType)
                    {
                        this._TabViewModelItems.Add(GeneralViewModel.Instance);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }
                

                try
                {
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                        FunctionKeyViewModel.Instance.InfoModel.TabSupportType)
                    {
                        this._TabViewModelItems.Add(FunctionKeyViewModel.Instance);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }
            }
            else
            {
                // get UI data
                try
                {
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                        GeneralViewModel.Instance.InfoModel.TabSupportType)
                    {
                        this._TabViewModelItems.Add(GeneralViewModel.Instance);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }

                try
                {
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                        SleepChargeViewModel.Instance.InfoModel.TabSupportType)
                    {
                        this._TabViewModelItems.Add(SleepChargeViewModel.Instance);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }

                try
                {
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                        ButtonSettingViewModel.Instance.InfoModel.TabSupportType)
                    {
                        this._TabViewModelItems.Add(ButtonSettingViewModel.Instance);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }

                try
                {
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                        HDDProtectionViewModel.Instance.InfoModel.TabSupportType)
                    {
                        this._TabViewModelItems.Add(HDDProtectionViewModel.Instance);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }

                try
                {
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                        DisplayViewModel.Instance.InfoModel.TabSupportType)
                    {
                        this._TabViewModelItems.Add(DisplayViewModel.Instance);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }

                try
                {
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                        CPUViewModel.Instance.InfoModel.TabSupportType)
                    {
                        this._TabViewModelItems.Add(CPUViewModel.Instance);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }

                try
                {
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                        BootViewModel.Instance.InfoModel.TabSupportType)
                    {
                        this._TabViewModelItems.Add(BootViewModel.Instance);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }

                try
                {
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                        KeyboardViewModel.Instance.InfoModel.TabSupportType)
                    {
                        this._TabViewModelItems.Add(KeyboardViewModel.Instance);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }

                try
                {
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                        FunctionKeyViewModel.Instance.InfoModel.TabSupportType)
                    {
                        this._TabViewModelItems.Add(FunctionKeyViewModel.Instance);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }

                try
                {
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                        USBViewModel.Instance.InfoModel.TabSupportType)
                    {
                        this._TabViewModelItems.Add(USBViewModel.Instance);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }

                try
                {
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                        SATAViewModel.Instance.InfoModel.TabSupportType)
                    {
                        this._TabViewModelItems.Add(SATAViewModel.Instance);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }

                try
                {
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                        LANViewModel.Instance.InfoModel.TabSupportType)
                    {
                        this._TabViewModelItems.Add(LANViewModel.Instance);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }

                try
                {
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                        ODDTrayLockViewModel.Instance.InfoModel.TabSupportType)
                    {
                        this._TabViewModelItems.Add(ODDTrayLockViewModel.Instance);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }

                try
                {
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                        UndockViewModel.Instance.InfoModel.TabSupportType)
                    {
                        this._TabViewModelItems.Add(UndockViewModel.Instance);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }

                try
                {
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                        AdvancedViewModel.Instance.InfoModel.TabSupportType)
                    {
                        this._TabViewModelItems.Add(AdvancedViewModel.Instance);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }

                try
                {
                    // This check and the TRCM one read the view model's own TabSupportType rather
                    // than an InfoModel, so they do not depend on a model having been created.
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                        HDDAcceleratorViewModel.Instance.TabSupportType)
                    {
                        this._TabViewModelItems.Add(HDDAcceleratorViewModel.Instance);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }

                try
                {
                    // The TRCM tab is considered only when TRCMDataAccess.bIsJPLang is true;
                    // otherwise it is never added.
                    if (TRCMDataAccess.bIsJPLang)
                    {
                        if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide !=
                            TRCMViewModel.Instance.TabSupportType)
                        {
                            this._TabViewModelItems.Add(TRCMViewModel.Instance);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                    // ignore ex
                }
                
            }
            LogHelper.WriteWithMethod("Return");
        }
        #endregion Constructer

        #region Reboot

        /// <summary>
        /// Asks the user before restarting, and only an explicit Yes proceeds. Any exception, from
        /// the dialog or from starting the process, is rethrown as RestartException so that ToApply
        /// can display it.
        /// </summary>
        private void RebootMethod()
        {
            try
            {
                bool? answer;

                answer = MessageBoxDlg.Show(App.Current.FindResource("Message_Need_Reboot").ToString()
                            , MsgBoxButtonType.IsYesNoBtn, MsgBoxImageType.Question);

                // GetValueOrDefault gives false for both No and a null result, so dismissing the
                // dialog leaves App.IsNeedRestart set and the next Apply asks again.
                if (answer.GetValueOrDefault() && answer.HasValue)
                {
                    // set flag to restart error
                    App.IsNeedRestart = false;

                    // reboot system
                    this.RebootSystem();
                }
            }
            catch (Exception exp)
            {
                throw new RestartException(exp);
            }
 
        }

        /// <summary>
        /// Runs shutdown.exe with /r (restart) and /t 0 (no delay), with its window hidden and
        /// without the shell; the started process is neither kept nor awaited.
        /// </summary>
        private void RebootSystem()
        {
            // reboot by window cmd
            Process.Start(new ProcessStartInfo("C:\\Windows\\System32\\shutdown.exe", "/r /t 0")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden,
            });
        }

        #endregion Reboot
    }
}
