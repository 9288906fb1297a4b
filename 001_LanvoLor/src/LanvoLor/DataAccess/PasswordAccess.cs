/*
 * Static calls to the password interface of App.MainFunctionCOM that initialize password support,
 * ask whether a supervisor password is required, and verify one. Each method casts the shared
 * component on first use, so they may be called in any order. Component errors are rethrown
 * wrapped, as PasswordDriverException from the requirement query and PasswordCheckException from
 * the other two.
 */
using System;
using LanvoLor.Base;

using EltaLin;
using ZenveLia;

namespace LanvoLor.DataAccess
{
    public class PasswordAccess
    {
        private static IPassword _PasswordCOM = null;

        public static void InitializePasswordComponents()
        {
            LogHelper.WriteWithMethod("Enter");
            try
            {
                if (_PasswordCOM == null)
                {
                    _PasswordCOM = App.MainFunctionCOM as IPassword;
                }
                _PasswordCOM.InitializePasswordComponents();
            } catch (Exception ex)
            {
                throw new PasswordCheckException(ex);
            }
            LogHelper.WriteWithMethod("Return");
        }

        public static bool IsNeedVerifyPassword()
        {
            LogHelper.WriteWithMethod("Enter");
            // The component writes a flag here; only 1 means a password is required, and any other
            // value reads as false.
            Int32 pUsedFlag = 0;
            try
            {
                if (_PasswordCOM == null)
                {
                    _PasswordCOM = App.MainFunctionCOM as IPassword;
                }
                _PasswordCOM.IsNeedSupervisorPassword(ref pUsedFlag);
            }
            catch (Exception ex)
            {
                throw new PasswordDriverException(ex);
            }
            LogHelper.WriteWithMethod("Return");
            return (1 == pUsedFlag);          
        }

        /// <summary>
        /// To Verify Password .
        /// </summary>
        /// <param name="strPassword"></param>
        /// <returns></returns>

        public static bool ToVerifyPassword(string strPassword)
        {
            LogHelper.WriteWithMethod("Enter");

            int result = 0;

            // Null or empty input returns false at once, without calling the component or writing
            // the Return log entry.
            if (string.IsNullOrEmpty(strPassword))
            {
                return false;
            }

            try
            {
                if (_PasswordCOM == null)
                {
                    _PasswordCOM = App.MainFunctionCOM as IPassword;
                }
                // The password goes by ref as the interface requires; a result of 1 means it
                // matched, anything else is a mismatch.
                _PasswordCOM.VerifySupervisorPassword(ref strPassword, ref result);
            }
            catch (Exception ex)
            {
                throw new PasswordCheckException(ex);
            }

            LogHelper.WriteWithMethod("Return");

            return (1 == result);
        }
        

    }
}
