using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

/// <summary>
/// log module
/// </summary>
namespace ZenveLia
{
    /// <summary>
    /// Writes one dated line per call to the destination that Destination names. It never throws:
    /// it is called inside catch blocks, with text that may hold braces.
    /// </summary>
    public static class LogHelper
    {
        private static readonly object _Lock = new object();

        /// <summary>
        /// Where the lines go; None, the default, writes nothing.
        /// </summary>
        public static LogDest Destination { get; set; }

        /// <summary>
        /// The log file for File and FileAppend.
        /// </summary>
        public static string FilePath { get; set; }

        private static string _StartedFile;

        public static void Write(string message)
        {
            Output(message);
        }

        public static void Write(string format, params object[] args)
        {
            string message;
            try
            {
                message = (null == args || 0 == args.Length) ? format : string.Format(format, args);
            }
            catch (FormatException)
            {
                message = format + " " + string.Join(", ", args);
            }
            Output(message);
        }

        public static void WriteWithMethod(string message, [CallerMemberName] string methodName = "")
        {
            Output(methodName + ": " + message);
        }

        public static void WriteWithFileInfo(string message, [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            Output(Path.GetFileName(filePath) + "(" + lineNumber + "): " + message);
        }

        public static void WriteException(Exception ex)
        {
            if (null != ex)
            {
                Output(ex.GetType().FullName + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private static void Output(string message)
        {
            try
            {
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message;
                switch (Destination)
                {
                    case LogDest.Debugger:
                        Debug.WriteLine(line);
                        break;
                    case LogDest.File:
                    case LogDest.FileAppend:
                        lock (_Lock)
                        {
                            // File starts the file anew at the first line of this run; FileAppend keeps what was there.
                            if (LogDest.File == Destination && FilePath != _StartedFile)
                            {
                                File.WriteAllText(FilePath, string.Empty);
                                _StartedFile = FilePath;
                            }
                            File.AppendAllText(FilePath, line + Environment.NewLine);
                        }
                        break;
                }
            }
            catch (Exception)
            {
                // A log line is never worth a failure of the caller.
            }
        }
    }

    /// <summary>
    /// Private window messages of the family's programs.
    /// </summary>
    public enum WindowMessage
    {
        /// <summary>
        /// Posted to a program's own main window after a display or setting change, to lay it out anew (WM_APP + 1).
        /// </summary>
        WM_TOSCOM_UPDATESCREEN = 0x8001,
    }
}
