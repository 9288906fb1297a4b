using System;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.Model;
using ZenveLia;

namespace LanvoLor.DataAccess
{
    /// <summary>
    /// Process-wide singleton holding the General tab information: the BIOS and EC versions, the
    /// default button support and the application version. Nothing here is ever written back.
    /// </summary>
    public class GeneralDataAccess : BaseAccess
    {
        private IGeneral _GeneralCOM;
        private GeneralModel _CurrentInfo;
        private GeneralModel _DefaultInfo;
        private static GeneralDataAccess _Instance;

        /// <summary>
        /// First read triggers ToGetData, which fills both models together; later reads return the
        /// cached model.
        /// </summary>
        public GeneralModel CurrentInfo
        {
            get
            {
                if (_CurrentInfo == null)
                {
                    ToGetData();
                }
                return _CurrentInfo;
            }
        }

        public GeneralModel DefaultInfo
        {
            get
            {
                if (_DefaultInfo == null)
                {
                    ToGetData();
                }
                return _DefaultInfo;
            }
        }

        /// <summary>
        /// Created on first use without locking, so access is expected from one thread.
        /// </summary>
        public static GeneralDataAccess Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new GeneralDataAccess();
                }
                return _Instance;
            }
        }

        private GeneralDataAccess()
        {
        }

        public override void ToGetData()
        {
            LogHelper.WriteWithMethod("Enter");
            if (null == _CurrentInfo)
            {
                _CurrentInfo = new GeneralModel();
            }
            if (null == _DefaultInfo)
            {
                _DefaultInfo = new GeneralModel();
            }
            if (null == _GeneralCOM)
            {
                _GeneralCOM = App.MainFunctionCOM as IGeneral;
            }

            // The General tab is read in user mode too: it only shows information, and it carries
            // the button that restores every tab's defaults.
            ENUM_COMMON_ITEM_SUPPORT tabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            try
            {
                _GeneralCOM.GetTabGeneralSupportType(ref tabSupportType);
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = tabSupportType;
            }
            catch (Exception ex)
            {
                // Any error reading tab support hides the tab rather than failing the load.
                LogHelper.WriteException(ex);
                _DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
                // With the tab hidden nothing else is read, leaving the item fields at their model
                // defaults.
                return;
            }

            // GeneralViewModel.ToDoDefault skips its own tab by comparing with this name.
            _CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.General;

            #region BIOS / EC Information
            ENUM_COMMON_ITEM_SUPPORT itemSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            try
            {
                _GeneralCOM.GetGeneralBIOSInfoSupportType(ref itemSupportType);
                _CurrentInfo.ItemBIOSInfoSupport = _DefaultInfo.ItemBIOSInfoSupport = itemSupportType;
            }
            catch (Exception ex)
            {
                LogHelper.WriteException(ex);
                _CurrentInfo.ItemBIOSInfoSupport = _DefaultInfo.ItemBIOSInfoSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            itemSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            try
            {
                _GeneralCOM.GetGeneralECInfoSupportType(ref itemSupportType);
                _CurrentInfo.ItemECInfoSupport = _DefaultInfo.ItemECInfoSupport = itemSupportType;
            }
            catch (Exception ex)
            {
                LogHelper.WriteException(ex);
                _CurrentInfo.ItemECInfoSupport = _DefaultInfo.ItemECInfoSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }

            // One call returns both versions, so it is made when either row is shown.
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemBIOSInfoSupport
                || ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemECInfoSupport)
            {
                try
                {
                    STRUCT_BIOS_EC_VERSION_INFOR versionInfo = new STRUCT_BIOS_EC_VERSION_INFOR();
                    _GeneralCOM.GetBiosECVersion(ref versionInfo);
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemBIOSInfoSupport)
                    {
                        _CurrentInfo.BIOSVersion = _DefaultInfo.BIOSVersion = versionInfo.strBIOSVersion;
                    }
                    if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemECInfoSupport)
                    {
                        _CurrentInfo.ECVersion = _DefaultInfo.ECVersion = versionInfo.strECVersion;
                    }
                }
                catch (Exception ex)
                {
                    // Without the versions there is nothing to show in either row.
                    LogHelper.WriteException(ex);
                    _CurrentInfo.ItemBIOSInfoSupport = _DefaultInfo.ItemBIOSInfoSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                    _CurrentInfo.ItemECInfoSupport = _DefaultInfo.ItemECInfoSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
                }
            }
            #endregion

            #region Default Button
            itemSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            try
            {
                _GeneralCOM.GetGeneralDefaultButtonSupportType(ref itemSupportType);
                _CurrentInfo.DefaultButtonIsDisplay = _DefaultInfo.DefaultButtonIsDisplay = itemSupportType;
            }
            catch (Exception ex)
            {
                LogHelper.WriteException(ex);
                _CurrentInfo.DefaultButtonIsDisplay = _DefaultInfo.DefaultButtonIsDisplay = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
            }
            #endregion

            // The tab stays even when every row is hidden, because the application version is
            // always shown.
            LogHelper.WriteWithMethod("Return");
        }

        /// <summary>
        /// The General tab only shows information, so there is nothing to write: a shown tab
        /// always saves successfully.
        /// </summary>
        public override bool ToSaveData(BaseModel infoModel)
        {
            LogHelper.WriteWithMethod("Enter");
            if (!(infoModel is GeneralModel) || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
            {
                return false;
            }
            LogHelper.WriteWithMethod("Return");
            return true;
        }

        /// <summary>
        /// Gets the application version text from the component; an empty string when it cannot be
        /// read.
        /// </summary>
        public string GetApplicatonVersion()
        {
            string strVersion = string.Empty;
            try
            {
                _GeneralCOM.GetTSSVersionInfo(ref strVersion);
            }
            catch (Exception ex)
            {
                LogHelper.WriteException(ex);
                strVersion = string.Empty;
            }
            return strVersion;
        }
    }
}
