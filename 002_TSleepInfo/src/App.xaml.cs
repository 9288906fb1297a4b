/*
 * Uses a named global mutex to stop a second copy of the application from running, then keeps the
 * first command-line argument and merges a language resource dictionary into the application
 * resources. OnStartup lets startup continue only when this process created the mutex. Otherwise
 * it brings forward other copies of the executable in the same session and shuts down.
 * LoadLanguage reads a name from string resource 101 of GardavanMUILang.dll and uses it to build
 * the XAML dictionary path and the static help page path. TSSMessageBox both sets and reads the
 * static dDpi value.
 */
using System;
using System.Threading;
using System.Linq;
using System.Windows;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using CopyDataStruct = LanvoLor.Base.Win32Type.CopyDataStruct;

namespace TSleepInfo
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        const string _MutexName = @"{73FD486A-6DF9-477D-94C4-8647CA55A181}";
        /// <summary>
        /// Display scale shared across windows. It starts at 1, and TSSMessageBox.Window_Loaded
        /// overwrites it, so any read before that sees 1.
        /// </summary>
        public static double dDpi = 1; 	
        private static string _StartUpParameter = String.Empty;
        

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern int SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Binds the same user32 SendMessage entry point as the declaration below, but marshals
        /// lParam as a reference to a CopyDataStruct instead of an int.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendCopyDataMessage(IntPtr hWnd, int Msg, int wParam, ref CopyDataStruct lParam);

       
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("kernel32.dll", EntryPoint = "LoadLibraryA")]
        public static extern IntPtr LoadLibrary(string sLibName);

        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        public static extern int FreeLibrary(IntPtr hLib);

        [DllImportAttribute("user32.dll", EntryPoint = "LoadStringA", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int LoadString(IntPtr hLib, uint resID, System.Text.StringBuilder buf, int bufSize);
        /// <summary>
        /// Holds an empty string unless at least one argument was given, and only the first
        /// argument is kept.
        /// </summary>
        public static string StartUpParameter
        {
            get
            {
                return _StartUpParameter;
            }
        }
        /// <summary>
        /// Holds the mutex for the rest of the process when this instance created it, and the field
        /// reference keeps the object reachable.
        /// </summary>
        private Mutex _CurrentMutex;

        protected override void OnStartup(StartupEventArgs e)
        {
            bool createdNew = false;
            try
            {
                // The Global\ prefix puts the name in the machine-wide namespace, so copies
                // running in other sessions see it too. If the constructor throws, createdNew
                // stays false and this instance takes the shut-down path.
                _CurrentMutex = new Mutex(true, "Global\\" + _MutexName, out createdNew);
            }
            catch
            {
            }

            if (createdNew)
            {
                base.OnStartup(e);
            }
            else
            {
                if (null != _CurrentMutex)
                {
                    _CurrentMutex.Dispose();
                }
                // Only processes with the same name and session as this one are brought forward,
                // and those in other sessions are skipped.
                Process currentProcess = Process.GetCurrentProcess();
                Process[] arrPro = Process.GetProcessesByName(currentProcess.ProcessName);
                foreach (Process pro in arrPro)
                {
                    if (pro.Id == currentProcess.Id)
                    {
                        continue;
                    }
                    if (pro.SessionId == currentProcess.SessionId)
                    {
                        SetForegroundWindow(pro.MainWindowHandle);
                    }
                }
                Application.Current.Shutdown();
                return;
            }
            if (e.Args.Length > 0)
            {
                _StartUpParameter = e.Args.ElementAt(0);
            }
            // Reached only on the path where startup continued, because the shut-down branch
            // returns first.
            LoadLanguage();
        }
        public static string strHelpPath;
        private void LoadLanguage()
        {
            ResourceDictionary dict = null;
            IntPtr hLib = LoadLibrary("GardavanMUILang.dll");
            if (IntPtr.Zero != hLib)
            {
                // LoadString copies at most nine characters plus a terminator and returns the
                // count copied, so 0 means the string could not be read.
                StringBuilder buf = new StringBuilder(10);
                if (0 != LoadString(hLib, 101, buf, 10))
                {
                    // With a read name of abc, this gives <exe dir>\Lang\abc.xaml and, on the next
                    // line, <exe dir>\Help\abc.htm. The help path is set even when the XAML load
                    // below fails.
                    string strLangPath = System.IO.Directory.GetParent(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName).FullName + System.IO.Path.DirectorySeparatorChar + "Lang" + System.IO.Path.DirectorySeparatorChar + buf.ToString() + ".xaml";
                    strHelpPath = System.IO.Directory.GetParent(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName).FullName + System.IO.Path.DirectorySeparatorChar + "Help" + System.IO.Path.DirectorySeparatorChar + buf.ToString() + ".htm";
                    try
                    {
                        using (FileStream stream = new FileStream(strLangPath, FileMode.Open, FileAccess.Read))
                        {
                            dict = System.Windows.Markup.XamlReader.Load(stream) as ResourceDictionary;
                        }
                        ZenveLia.LogHelper.Write("Load language file successfully:" + strLangPath);
                    }
                    catch (Exception ex)
                    {
                        ZenveLia.LogHelper.Write("Load language file failed:" + strLangPath + "  " + ex.ToString());
                    }
                    // If the file is missing or its root is not a ResourceDictionary, dict stays
                    // null and the existing merged dictionaries are left as they are.
                    if (null != dict)
                    {
                        if (this.Resources.MergedDictionaries.Count > 0)
                        {
                            this.Resources.MergedDictionaries.Clear();
                        }
                        this.Resources.MergedDictionaries.Add(Application.LoadComponent(new Uri("Resource\\ResouceDictionary.xaml", UriKind.Relative)) as ResourceDictionary);
                        this.Resources.MergedDictionaries.Add(Application.LoadComponent(new Uri("Resource\\Shared.xaml", UriKind.Relative)) as ResourceDictionary);
                        // Added last so its entries win over same-key entries in the two packaged
                        // dictionaries, because later merged dictionaries take precedence in
                        // lookup.
                        this.Resources.MergedDictionaries.Add(dict);
                    }
                }
                else
                {
                    ZenveLia.LogHelper.Write("LoadString failed");
                }
                // The text has already been copied into buf, so the library is freed here whether
                // LoadString succeeded or failed.
                FreeLibrary(hLib);
            }
            else
            {
                ZenveLia.LogHelper.Write("LoadLibrary GardavanMUILang.dll failed");
            }
        }
    }
}
