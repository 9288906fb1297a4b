/*
 * Wraps the TSSMessageBox dialog in static Show overloads that all funnel into the three-argument
 * version, which shows the dialog modally and returns its result.
 */
using System;
using LanvoLor.View;

namespace LanvoLor.Base
{
    public class MessageBoxDlg
    {
        /// <summary>
        /// ShowDialog blocks until the dialog closes and can return true, false or null; an
        /// exception while building or showing it is logged and becomes false, the same as a
        /// negative answer.
        /// </summary>
        public static Nullable<bool> Show(string strMessage, MsgBoxButtonType btnType, MsgBoxImageType imageType)
        {
            Nullable<bool> bResult = false;
            try
            {
                TSSMessageBox tss = new TSSMessageBox(strMessage, btnType, imageType);
                bResult = tss.ShowDialog();
            }
            catch (Exception ex)
            {
                bResult = false;
                ZenveLia.LogHelper.WriteException(ex);
            }

            return bResult;
        }

        public static Nullable<bool> Show(string strMessage, MsgBoxButtonType btnType)
        {
            if (MsgBoxButtonType.IsYesNoBtn == btnType)
            {
                return MessageBoxDlg.Show(strMessage, btnType, MsgBoxImageType.Question);
            }
            else
            {
                return MessageBoxDlg.Show(strMessage, btnType, MsgBoxImageType.None);
            }
        }

        public static Nullable<bool> Show(string strMessage)
        {
            return MessageBoxDlg.Show(strMessage, MsgBoxButtonType.IsOkBtn, MsgBoxImageType.None);
        }

        public static Nullable<bool> Show(string strMessage, MsgBoxImageType imageType)
        {
            return MessageBoxDlg.Show(strMessage, MsgBoxButtonType.IsOkBtn, imageType);
        }
    }
}
