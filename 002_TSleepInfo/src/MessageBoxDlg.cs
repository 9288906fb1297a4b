/*
 * Static overloads that fill in default buttons and icons and all end in a TSSMessageBox shown
 * modally. Each returns the ShowDialog result: true for OK or Yes, and false for No or the close
 * button.
 */
using LanvoLor.View;

namespace TSleepInfo
{
    public class MessageBoxDlg
    {
        public static bool? MessageBoxShow(string strMessage, MsgBoxButtonType btnType, MsgBoxImageType imageType, System.Windows.Window owner)
        {
            var tssMsgWindow = new TSSMessageBox(strMessage, btnType, imageType) { Owner = owner };
            return tssMsgWindow.ShowDialog ();
        }

        /// <summary>
        /// Even without an owner argument, the dialog gets the main window as owner when that
        /// window is loaded.
        /// </summary>
        public static bool? MessageBoxShow(string strMessage, MsgBoxButtonType btnType, MsgBoxImageType imageType)
        {
            TSSMessageBox tssMsgWindow = new TSSMessageBox(strMessage, btnType, imageType);
            return tssMsgWindow.ShowDialog();
        }
        public static bool? MessageBoxShow(string strMessage, MsgBoxButtonType btnType)
        {
            // Yes/No prompts get the question icon, and every other button type gets none.
            if (MsgBoxButtonType.IsYesNoBtn == btnType)
            {
                return MessageBoxShow(strMessage, btnType, MsgBoxImageType.Question);
            }
            else
            {
                return MessageBoxShow(strMessage, btnType, MsgBoxImageType.None);
            }
        }

        /// <summary>
        /// A plain message gets the OK button and no icon.
        /// </summary>
        public static bool? MessageBoxShow(string strMessage)
        {
            return MessageBoxShow(strMessage, MsgBoxButtonType.IsOkBtn, MsgBoxImageType.None);
        }


        public static bool? MessageBoxShow(string strMessage, MsgBoxImageType imageType)
        {
            return MessageBoxShow(strMessage, MsgBoxButtonType.IsOkBtn, imageType);
        }

        public static bool? MessageBoxShow(string strMessage, MsgBoxImageType imageType, System.Windows.Window owner)
        {
            return MessageBoxShow(strMessage, MsgBoxButtonType.IsOkBtn, imageType, owner);
        }
    }
}
