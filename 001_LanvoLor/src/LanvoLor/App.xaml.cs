using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.DataAccess;
using LanvoLor.Model;
using LanvoLor.View;
using LanvoLor.ViewModel;
using ZenveLia;

namespace LanvoLor
{
    /// <summary>
    /// Interaction logic for App.xaml: the program's global state and its start.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The Global\ prefix makes the mutex visible to every session, so a copy open under
        /// another account is seen too.
        /// </summary>
        const string _MutexName = @"{C6827CCA-9662-4E1C-B98A-65F9579700C1}";
        private Mutex _CurrentMutex;

        /// <summary>
        /// The hardware settings component; every DataAccess casts it to its interface.
        /// </summary>
        public static MainFunction MainFunctionCOM;
        /// <summary>
        /// True when no supervisor password was given: some tabs and items are then hidden.
        /// </summary>
        public static bool IsUserMode = false;
        public static bool IsNeedRestart = false;
        public static List<SaveSettingsException> ExceptionList = new List<SaveSettingsException>();
        /// <summary>
        /// Only the General and Function Key tabs are offered (start switch /TFK).
        /// </summary>
        public static bool bIsOnlyTFK = false;
        public static bool bToApply = false;
        public static PasswordView pwdViewDlg;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // 1. One copy at a time
            bool createdNew = false;
            try
            {
                _CurrentMutex = new Mutex(true, "Global\\" + _MutexName, out createdNew);
            }
            catch
            {
            }
            if (!createdNew)
            {
                if (null != _CurrentMutex)
                {
                    _CurrentMutex.Dispose();
                }
                bool bSameSession = false;
                Process currentProcess = Process.GetCurrentProcess();
                foreach (Process pro in Process.GetProcessesByName(currentProcess.ProcessName))
                {
                    if (pro.Id != currentProcess.Id && pro.SessionId == currentProcess.SessionId)
                    {
                        Win32Type.SetForegroundWindow(pro.MainWindowHandle);
                        bSameSession = true;
                    }
                }
                if (!bSameSession)
                {
                    LoadLanguage();
                    MessageBoxDlg.Show(new TSSAcountException().Message, MsgBoxImageType.Error);
                }
                Shutdown();
                return;
            }

            // 2. The strings: English from App.xaml, the language file over them
            LoadLanguage();

            // 3. The hardware settings component
            try
            {
                MainFunctionCOM = new MainFunction();
            }
            catch (Exception ex)
            {
                MessageBoxDlg.Show(new SystemDriverException(ex).Message, MsgBoxImageType.Error);
                Shutdown();
                return;
            }

            // 4. The supervisor password; without one the program runs in full mode
            try
            {
                PasswordAccess.InitializePasswordComponents();
                if (PasswordAccess.IsNeedVerifyPassword())
                {
                    pwdViewDlg = new PasswordView();
                    if (true != pwdViewDlg.ShowDialog())
                    {
                        Shutdown();
                        return;
                    }
                }
            }
            catch (TSSExceptionBase ex)
            {
                MessageBoxDlg.Show(ex.Message, MsgBoxImageType.Error);
                Shutdown();
                return;
            }

            string strArgument = (e.Args.Length > 0) ? e.Args[0] : string.Empty;
            bIsOnlyTFK = string.Equals(strArgument, "/TFK", StringComparison.OrdinalIgnoreCase);

            // 5. The Advanced and Button Setting models write into each other's tab, so both
            // exist before any data is read.
            AdvancedViewModel.Instance.InfoModel = new AdvancedModel();
            ButtonSettingViewModel.Instance.InfoModel = new ButtonSettingModel();
            List<Func<BaseViewModel>> tabs = new List<Func<BaseViewModel>>
            {
                () => GeneralViewModel.Instance,
                () => FunctionKeyViewModel.Instance,
            };
            if (!bIsOnlyTFK)
            {
                tabs.AddRange(new Func<BaseViewModel>[]
                {
                    () => SleepChargeViewModel.Instance,
                    () => ButtonSettingViewModel.Instance,
                    () => HDDProtectionViewModel.Instance,
                    () => DisplayViewModel.Instance,
                    () => CPUViewModel.Instance,
                    () => BootViewModel.Instance,
                    () => KeyboardViewModel.Instance,
                    () => USBViewModel.Instance,
                    () => SATAViewModel.Instance,
                    () => LANViewModel.Instance,
                    () => ODDTrayLockViewModel.Instance,
                    () => UndockViewModel.Instance,
                    () => AdvancedViewModel.Instance,
                    () => HDDAcceleratorViewModel.Instance,
                });
                if (TRCMDataAccess.bIsJPLang)
                {
                    tabs.Add(() => TRCMViewModel.Instance);
                }
            }
            foreach (Func<BaseViewModel> tab in tabs)
            {
                try
                {
                    tab().ToGetData();
                }
                catch (Exception ex)
                {
                    LogHelper.WriteException(ex);
                }
            }
            MainWindowViewModel.Instance.LoadTabItemsData();
            // The lists were put into the models after the views were bound: bind them anew.
            foreach (BaseViewModel tab in MainWindowViewModel.Instance.TabViewModelItems)
            {
                tab.TabContent.DataContext = null;
                tab.TabContent.DataContext = tab;
            }
            // Loading the models turns Apply on; nothing is changed yet.
            MainWindowViewModel.Instance.ApplyButtonEnable = false;

            // 6. The first argument selects the tab whose launch name it is
            MainWindow mainWindow = new MainWindow();
            BaseViewModel startTab = MainWindowViewModel.Instance.TabViewModelItems.FirstOrDefault(
                p => string.Equals(p.TabLaunchName, strArgument, StringComparison.OrdinalIgnoreCase));
            if (null != startTab)
            {
                mainWindow.TabItems.SelectedItem = startTab;
            }

            // 7. Closing the main window ends the program
            this.MainWindow = mainWindow;
            this.ShutdownMode = ShutdownMode.OnMainWindowClose;
            mainWindow.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            if (null != _CurrentMutex)
            {
                _CurrentMutex.Dispose();
            }
            base.OnExit(e);
        }

        /// <summary>
        /// The password dialog's OK and Enter handlers throw on a wrong password: the message is
        /// shown and the dialog stays open. A failed check ends the dialog, and the program.
        /// </summary>
        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            LogHelper.WriteException(e.Exception);
            if (e.Exception is PasswordVerificationException || e.Exception is PasswordCheckException)
            {
                MessageBoxDlg.Show(e.Exception.Message, MsgBoxImageType.Error);
                e.Handled = true;
                if (e.Exception is PasswordCheckException && null != pwdViewDlg)
                {
                    pwdViewDlg.Close();
                }
            }
        }

        /// <summary>
        /// Reads the language code from GardavanMUILang.dll and merges Lang\&lt;code&gt;.xaml from
        /// the program's folder over the English strings.
        /// </summary>
        private void LoadLanguage()
        {
            IntPtr hLib = Win32Type.LoadLibrary("GardavanMUILang.dll");
            if (IntPtr.Zero == hLib)
            {
                LogHelper.Write("LoadLibrary GardavanMUILang.dll failed");
                return;
            }
            // The language code is at most 9 characters plus the terminator.
            StringBuilder buf = new StringBuilder(10);
            if (0 != Win32Type.LoadString(hLib, 101, buf, 10))
            {
                string strCode = buf.ToString();
                SleepDataAccess.bIsUSLang = "en-US".Equals(strCode);
                TRCMDataAccess.bIsJPLang = "ja-JP".Equals(strCode);
                string strLangPath = Path.Combine(AppContext.BaseDirectory, "Lang", strCode + ".xaml");
                try
                {
                    using (FileStream stream = new FileStream(strLangPath, FileMode.Open, FileAccess.Read))
                    {
                        ResourceDictionary dict = System.Windows.Markup.XamlReader.Load(stream) as ResourceDictionary;
                        if (null != dict)
                        {
                            // Later dictionaries override earlier ones.
                            this.Resources.MergedDictionaries.Add(dict);
                        }
                    }
                    LogHelper.Write("Load language file successfully:" + strLangPath);
                }
                catch (Exception ex)
                {
                    LogHelper.Write("Load language file failed:" + strLangPath + "  " + ex.ToString());
                }
            }
            else
            {
                LogHelper.Write("LoadString failed");
            }
            Win32Type.FreeLibrary(hLib);
        }
    }
}
