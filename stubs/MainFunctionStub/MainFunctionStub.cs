// Stand-in for the hardware settings component (the COM server behind EltaLin's MainFunction),
// not the real driver: it lets LanvoLor's code run on a machine without that device. Settings
// are held in memory only; see Settings.cs for what it starts with and Interfaces.cs for the
// members of each interface.

using System;
using System.IO;
using System.Runtime.InteropServices;
using EltaLin;

namespace Stubs
{
    /// <summary>
    /// The COM class that <c>new MainFunction()</c> creates: it has MainFunctionClass's CLSID and
    /// implements every interface that LanvoLor casts the component to.
    /// </summary>
    [ComVisible(true)]
    [Guid("67FBD647-FEF3-43C8-B91C-ACEFE9633FF6")]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class MainFunctionStub : MainFunction, IMainFunction, IPassword, IGeneral,
        ISleepChargeMusic, IButtonSetting, IHDDProtection, IDisplay, ICPUMode, IBoot, IKeyboard,
        IUSB, ISATA, ILAN, IODDTrayLock, IUndockSleep, IAdvanced, IHDDAccelerator, ITRCM,
        ICustomQueryInterface
    {
        /// <summary>The folder of this DLL: the log and the password file are kept there.</summary>
        private static readonly string Folder =
            Path.GetDirectoryName(typeof(MainFunctionStub).Assembly.Location) ?? ".";

        private static readonly string LogPath = Path.Combine(Folder, "MainFunctionStub.log");

        /// <summary>
        /// The stand-in's settings file: the supervisor password on its first line. Absent or
        /// empty means that no password is set.
        /// </summary>
        private static readonly string PasswordPath = Path.Combine(Folder, "password.txt");

        private static readonly object LogLock = new object();

        #region IMainFunction

        void IMainFunction.OutPutEvent(ref string pstrTitle, ref string pstrTabName,
            ref string pstrItemName, ref string pstrItemText, uint uiValue)
        {
            AppendLog("Event", pstrTitle, pstrTabName, pstrItemName, pstrItemText, uiValue.ToString());
        }

        void IMainFunction.OutPutView(ref string pstrTitle, ref string pstrDescription)
        {
            AppendLog("View", pstrTitle, pstrDescription);
        }

        /// <summary>Appends one tab-separated line, with the local time first.</summary>
        private static void AppendLog(params string[] fields)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t"
                + string.Join("\t", fields) + Environment.NewLine;
            lock (LogLock)
            {
                File.AppendAllText(LogPath, line);
            }
        }

        #endregion

        #region IPassword

        void IPassword.InitializePasswordComponents()
        {
        }

        void IPassword.IsNeedSupervisorPassword(ref int pbNeedPassword)
        {
            pbNeedPassword = ReadPassword().Length > 0 ? 1 : 0;
        }

        void IPassword.VerifySupervisorPassword(ref string pstrPassword, ref int pbIsPasswordRight)
        {
            string password = ReadPassword();
            pbIsPasswordRight = password.Length > 0 && string.Equals(password, pstrPassword, StringComparison.Ordinal) ? 1 : 0;
        }

        /// <summary>The first line of the settings file; empty when there is none.</summary>
        private static string ReadPassword()
        {
            if (!File.Exists(PasswordPath))
            {
                return string.Empty;
            }
            using (StreamReader reader = new StreamReader(PasswordPath))
            {
                return reader.ReadLine() ?? string.Empty;
            }
        }

        #endregion

        #region ICustomQueryInterface

        /// <summary>
        /// MainFunction and IMainFunction share one IID, and MainFunction declares no members of
        /// its own, so a COM caller asking for that IID gets IMainFunction's vtable, the one with
        /// OutPutEvent and OutPutView.
        /// </summary>
        CustomQueryInterfaceResult ICustomQueryInterface.GetInterface(ref Guid iid, out IntPtr ppv)
        {
            ppv = IntPtr.Zero;
            if (iid != typeof(IMainFunction).GUID)
            {
                return CustomQueryInterfaceResult.NotHandled;
            }
            ppv = Marshal.GetComInterfaceForObject(this, typeof(IMainFunction), CustomQueryInterfaceMode.Ignore);
            return CustomQueryInterfaceResult.Handled;
        }

        #endregion
    }
}
