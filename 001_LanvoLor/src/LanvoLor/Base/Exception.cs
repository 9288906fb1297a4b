/*
 * Defines the application's exception types, whose messages are looked up by resource key in the
 * running WPF application's resources rather than passed as text. Most derive from
 * TSSExceptionBase, which writes the resolved message through ZenveLia.LogHelper as soon as an
 * instance is constructed, even if it is never thrown. Each derived type offers four constructors:
 * a fixed default key, a caller-supplied key, and each of those with an inner exception.
 * SaveSettingsException derives from System.Exception directly, so creating it writes nothing to
 * the log.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using Microsoft.Win32;

namespace LanvoLor.Base
{
    /// <summary>
    /// Logging happens in the constructors, so each instance is recorded once, when it is created;
    /// catching and rethrowing the same instance does not log it again.
    /// </summary>
    public class TSSExceptionBase : System.Exception
    {
        /// <summary>
        /// Receives finished message text, not a resource key; every derived constructor resolves
        /// its key before chaining here.
        /// </summary>
        public TSSExceptionBase(string message)
            : base(message)
        {
            ZenveLia.LogHelper.Write(message);
        }

        /// <summary>
        /// The inner exception is kept only on the base System.Exception; just the outer message
        /// text reaches the log.
        /// </summary>
        public TSSExceptionBase(string message, Exception innerException)
            : base(message, innerException)
        {
            ZenveLia.LogHelper.Write(message);
        }
    }

    /// <summary>
    /// Every constructor here needs Application.Current to be set, so these exceptions can only be
    /// built while a WPF Application exists; a key missing from the resources makes FindResource
    /// throw before the base constructor runs, so nothing is logged.
    /// </summary>
    public class SystemDriverException : TSSExceptionBase
    {
        public SystemDriverException()
            : base(Application.Current.FindResource("Message_No_System_Driver").ToString())
        {
        }

        /// <summary>
        /// The argument is a resource key, not message text: passing a literal sentence fails the
        /// lookup instead of becoming the message.
        /// </summary>
        public SystemDriverException(string szMessageResourceKey)
            : base(Application.Current.FindResource(szMessageResourceKey).ToString())
        {
        }

        public SystemDriverException(Exception innerException)
            : base(Application.Current.FindResource("Message_No_System_Driver").ToString(), innerException)
        {
        }

        public SystemDriverException(string szMessageResourceKey, Exception innerException)
            : base(Application.Current.FindResource(szMessageResourceKey).ToString(), innerException)
        {
        }
    }

    /// <summary>
    /// Follows the same four-constructor pattern as SystemDriverException with only the default key
    /// changed, so a new type of this kind needs all four constructors and its own default key.
    /// </summary>
    public class PasswordCheckException : TSSExceptionBase
    {
        public PasswordCheckException()
            : base(Application.Current.FindResource("Message_Password_Check_Failed").ToString())
        {
        }

        public PasswordCheckException(string szMessageResourceKey)
            : base(Application.Current.FindResource(szMessageResourceKey).ToString())
        {
        }

        public PasswordCheckException(Exception innerException)
            : base(Application.Current.FindResource("Message_Password_Check_Failed").ToString(), innerException)
        {
        }

        public PasswordCheckException(string szMessageResourceKey, Exception innerException)
            : base(Application.Current.FindResource(szMessageResourceKey).ToString(), innerException)
        {
        }
    }

    public class PasswordDriverException : TSSExceptionBase
    {
        public PasswordDriverException()
            : base(Application.Current.FindResource("Message_No_Password_Driver").ToString())
        {
        }

        public PasswordDriverException(string szMessageResourceKey)
            : base(Application.Current.FindResource(szMessageResourceKey).ToString())
        {
        }

        public PasswordDriverException(Exception innerException)
            : base(Application.Current.FindResource("Message_No_Password_Driver").ToString(), innerException)
        {
        }

        public PasswordDriverException(string szMessageResourceKey, Exception innerException)
            : base(Application.Current.FindResource(szMessageResourceKey).ToString(), innerException)
        {
        }
    }

    /// <summary>
    /// A distinct type from PasswordCheckException, so a catch block can tell the two apart even
    /// though both resolve their messages and log in the same way.
    /// </summary>
    public class PasswordVerificationException : TSSExceptionBase
    {
        public PasswordVerificationException()
            : base(Application.Current.FindResource("Message_Password_Incorrect").ToString())
        {
        }

        public PasswordVerificationException(string szMessageResourceKey)
            : base(Application.Current.FindResource(szMessageResourceKey).ToString())
        {
        }

        public PasswordVerificationException(Exception innerException)
            : base(Application.Current.FindResource("Message_Password_Incorrect").ToString(), innerException)
        {
        }

        public PasswordVerificationException(string szMessageResourceKey, Exception innerException)
            : base(Application.Current.FindResource(szMessageResourceKey).ToString(), innerException)
        {
        }
    }

    public class RestartException : TSSExceptionBase
    {
        public RestartException()
            : base(Application.Current.FindResource("Message_Reboot_Failed").ToString())
        {
        }

        public RestartException(string szMessageResourceKey)
            : base(Application.Current.FindResource(szMessageResourceKey).ToString())
        {
        }

        public RestartException(Exception innerException)
            : base(Application.Current.FindResource("Message_Reboot_Failed").ToString(), innerException)
        {
        }

        public RestartException(string szMessageResourceKey, Exception innerException)
            : base(Application.Current.FindResource(szMessageResourceKey).ToString(), innerException)
        {
        }
    }

    public class TPUException : TSSExceptionBase
    {
        public TPUException()
            : base(Application.Current.FindResource("Message_TPU_Running").ToString())
        {
        }

        public TPUException(string szMessageResourceKey)
            : base(Application.Current.FindResource(szMessageResourceKey).ToString())
        {
        }

        public TPUException(Exception innerException)
            : base(Application.Current.FindResource("Message_TPU_Running").ToString(), innerException)
        {
        }

        public TPUException(string szMessageResourceKey, Exception innerException)
            : base(Application.Current.FindResource(szMessageResourceKey).ToString(), innerException)
        {
        }
    }

    public class TSSAcountException : TSSExceptionBase
    {
        public TSSAcountException()
            : base(Application.Current.FindResource("Message_Opened_Another_Account").ToString())
        {
        }

        public TSSAcountException(string szMessageResourceKey)
            : base(Application.Current.FindResource(szMessageResourceKey).ToString())
        {
        }

        public TSSAcountException(Exception innerException)
            : base(Application.Current.FindResource("Message_Opened_Another_Account").ToString(), innerException)
        {
        }

        public TSSAcountException(string szMessageResourceKey, Exception innerException)
            : base(Application.Current.FindResource(szMessageResourceKey).ToString(), innerException)
        {
        }
    }

    /// <summary>
    /// Has no parameterless constructor, so a resource key is always required, and unlike the types
    /// above it is not logged when created.
    /// </summary>
    public class SaveSettingsException : System.Exception
    {
        public SaveSettingsException(string szMessageResourceKey)
            : base(Application.Current.FindResource(szMessageResourceKey).ToString())
        {
        }

        public SaveSettingsException(string szMessageResourceKey, Exception innerException)
            : base(Application.Current.FindResource(szMessageResourceKey).ToString(), innerException)
        {
        }
    }
}
