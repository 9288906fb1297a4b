using System;
using System.Linq;
using ZenveLia;

namespace LanvoLor.DataAccess
{
    /// <summary>
    /// Functions for manipulating the data needed by the program.
    /// </summary>
    public abstract class BaseAccess
    {
        private bool _isLoadSuccess;
        /// <summary>
        /// Has a public setter and is never assigned in this class, so its value depends on
        /// subclasses or callers.
        /// </summary>
        public bool IsLoadSuccess 
        { 
            get {return _isLoadSuccess;}
            set {_isLoadSuccess=value;}
        }

        /// <summary>
        /// Read the Profile from HW.
        /// </summary>
        public abstract void ToGetData();

        /// <summary>
        /// Save the profile to HW.
        /// </summary>
        /// <param name="infoModel"></param>
        /// <returns></returns>
        public abstract bool ToSaveData(Model.BaseModel infoModel);

        /// <summary>
        /// Constructor.
        /// It will get new data automatically after this class has been called.
        /// It is used to get new data after resume system from S1 or S3.
        /// </summary>
        public BaseAccess()
        {
            // Calls the abstract loader from the base constructor, so a subclass's ToGetData runs
            // before that subclass's own constructor body and field initializers have run; it must
            // not rely on state set there.
            ToGetData();
        }

        /// <summary>
        /// Output event log.
        /// </summary>
        /// <param name="strTabName">the tab name</param>
        /// <param name="strItemName">the item name</param>
        /// <param name="strItemText">the item text content (enable/disable)</param>
        /// <param name="ulValue">the integer data which want to record</param>
        /// <returns>if the function success, return true.</returns>
        public bool OutputEventLog(string strTabName, string strItemName, string strItemText, double ulValue)
        {
            // The cast truncates toward zero, so 3.9 is logged as 3; a negative or out-of-range
            // double has no defined uint result.
            return OutputEventLog(strTabName, strItemName, strItemText, (uint)ulValue);
        }

        /// <summary>
        /// Output event log.
        /// </summary>
        /// <param name="strTabName">the tab name</param>
        /// <param name="strItemName">the item name</param>
        /// <param name="strItemText">the item text content (enable/disable)</param>
        /// <param name="ulValue">the integer data which want to record</param>
        /// <returns>if the function success, return true.</returns>
        public bool OutputEventLog(string strTabName, string strItemName, string strItemText, int ulValue)
        {
            // Negative values wrap rather than fail: -1 is logged as 4294967295.
            return OutputEventLog(strTabName, strItemName, strItemText, (uint)ulValue);
        }

        /// <summary>
        /// Output event log.
        /// </summary>
        /// <param name="strTabName">the tab name</param>
        /// <param name="strItemName">the item name</param>
        /// <param name="ulValue">the Boolean data which want to record</param>
        /// <returns>if the function success, return true.</returns>
        public bool OutputEventLog(string strTabName, string strItemName, double ulValue)
        {
            // Any nonzero value counts as enabled, including fractions such as 0.5, while the cast
            // below truncates 0.5 to 0, so the text and the logged number can disagree.
            string strValue = (0.0 != ulValue) ? "Enabled" : "Disabled";
            return OutputEventLog(strTabName, strItemName, strValue, (uint)ulValue);
        }

        /// <summary>
        /// Output event log.
        /// </summary>
        /// <param name="strTabName">the tab name</param>
        /// <param name="strItemName">the item name</param>
        /// <param name="ulValue">the Boolean data which want to record</param>
        /// <returns>if the function success, return true.</returns>
        public bool OutputEventLog(string strTabName, string strItemName, int ulValue)
        {
            // This int overload writes the longer "Changed status to ..." text, unlike the double
            // overload, so the two produce different log wording for the same value.
            string strValue = (ulValue != 0) ? "Changed status to Enabled" : "Changed status to Disabled";
            return OutputEventLog(strTabName, strItemName, strValue, (uint)ulValue);
        }

        /// <summary>
        /// Output event log.
        /// </summary>
        /// <param name="strTabName">the tab name</param>
        /// <param name="strItemName">the item name</param>
        /// <param name="strItemText">the item text content (enable/disable)</param>
        /// <param name="ulValue">the integer data which want to record</param>
        /// <returns>if the function success, return true.</returns>
        public bool OutputEventLog(string strTabName, string strItemName, string strItemText, uint ulValue)
        {
            LogHelper.WriteWithFileInfo("OutputEventLog");
            bool result = false;
            try
            {
                EltaLin.MainFunction main = App.MainFunctionCOM;
                string title = "SOLVIMEX System Settings";
                string tabName = "Tab: " + strTabName;
                string itemName = "Item: " + strItemName;
                string itemText = strItemText;
                // The COM signature takes every string by ref, so locals are passed instead of the
                // parameters; any change the component makes to them is discarded.
                main.OutPutEvent(ref title, ref tabName, ref itemName, ref itemText, ulValue);
                // True only means the COM call returned without throwing.
                result = true;
            }
            catch (Exception ex)
            {
                // Every failure, including a missing COM object, is swallowed here and reported
                // only through the false return value.
                LogHelper.Write("OutputEventLog function exception: " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Output view log.
        /// </summary>
        /// <param name="strText">the description of this view</param>
        /// <returns>if the function success, return true.</returns>
        public bool OutputViewLog(string strText)
        {
            bool result = false;
            try
            {
                // Uses the same shared COM instance and fixed title as OutputEventLog, so both log
                // kinds appear under one source name.
                EltaLin.MainFunction main = App.MainFunctionCOM;
                string title = "SOLVIMEX System Settings";
                string description = strText;
                main.OutPutView(ref title, ref description);
                result = true;
            }
            catch (Exception ex)
            {
                // Failures are swallowed in the same way as in OutputEventLog.
                LogHelper.Write("OutputViewLog function exception: " + ex.Message);
            }
            return result;
        }

    }
}
