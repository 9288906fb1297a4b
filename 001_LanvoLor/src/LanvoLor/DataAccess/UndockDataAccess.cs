/*
 * Reads and writes the undock-and-sleep setting through the IUndockSleep interface taken from
 * App.MainFunctionCOM. It keeps a current copy and a default copy of UndockModel in one lazily
 * created shared instance. Reading CurrentInfo or DefaultInfo for the first time runs ToGetData,
 * which fills both copies. ToSaveData relies on that load having run, because it reads
 * _CurrentInfo and uses the interface reference that ToGetData stores.
 */
using System;
using System.Windows;
using EltaLin;
using LanvoLor.Model;
using LanvoLor.Base;
using ZenveLia;

namespace LanvoLor.DataAccess
{
	public class UndockDataAccess : BaseAccess
	{
		private IUndockSleep _UndockSleepCOM = null;
		private UndockModel _CurrentInfo = null;
		private UndockModel _DefaultInfo = null;

		private static UndockDataAccess _Instance = null;
		public UndockModel CurrentInfo
		{
			get
			{
				if (null == _CurrentInfo)
				{
					ToGetData();
				}

				return _CurrentInfo;
			}
		}

		public UndockModel DefaultInfo
		{
			get
			{
				if (null == _DefaultInfo)
				{
					ToGetData();
				}

				return _DefaultInfo;
			}
		}

		/// <summary>
		/// Created on first read; the constructor is private, so this is the only way to get the
		/// object.
		/// </summary>
		public static UndockDataAccess Instance
		{
			get
			{
				if (null == _Instance)
				{
					_Instance = new UndockDataAccess();
                }
                return _Instance;
            }
        }
		private UndockDataAccess()
        {
        }

		public override void ToGetData()
		{
			LogHelper.WriteWithMethod("Enter");
			if (null == _CurrentInfo)
            {
				_CurrentInfo = new UndockModel();
			}
			if(null == _DefaultInfo)
			{
				_DefaultInfo = new UndockModel();
			}

			if(null == _UndockSleepCOM)
            {
				// If the main object does not implement IUndockSleep, this is null and the calls
				// below fail into their catch blocks.
				_UndockSleepCOM = App.MainFunctionCOM as IUndockSleep;
			}

			ENUM_COMMON_ITEM_SUPPORT iUndockSleepSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
			STRUCT_COMMON_ITEM_INFOR undocksleepinfo = new STRUCT_COMMON_ITEM_INFOR();
			try
			{
				_UndockSleepCOM.GetTabUndockSleepSupportType(ref iUndockSleepSupportType);
				_DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = iUndockSleepSupportType;
			}
			catch
			{
				// When the support query throws, both copies get the enum value parsed from "2".
				_DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = (ENUM_COMMON_ITEM_SUPPORT)(Enum.Parse(typeof(ENUM_COMMON_ITEM_SUPPORT), "2"));
			}
			// A hidden tab returns before the tab name and item are read, so those fields keep
			// their model defaults.
			if(ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.TabSupportType)
            {
				return;
			}
			_CurrentInfo.TabName = _DefaultInfo.TabName = LeftButtonName.Undock;
            try
			{
				_UndockSleepCOM.GetUndockSleepType(ref undocksleepinfo);
				_DefaultInfo.ItemUndockSleepSupport =  _CurrentInfo.ItemUndockSleepSupport = undocksleepinfo.IsSupport;
				// Values are read only for a non-hidden item: current and default come from
				// separate settings, while the reboot flag is shared by both copies.
				if(ENUM_COMMON_ITEM_SUPPORT.Support_Hide != _CurrentInfo.ItemUndockSleepSupport)
                {
					_CurrentInfo.ItemUndockSleepValue = (int)(undocksleepinfo.CurrentSetting.UndockSleepEnableType);
					_DefaultInfo.ItemUndockSleepValue = (int)(undocksleepinfo.DefaultSetting.UndockSleepEnableType);
					_DefaultInfo.ItemUndockSleepReboot = _CurrentInfo.ItemUndockSleepReboot = (EnumTrueFalse)(undocksleepinfo.bNeedReboot);
				}

			}
			catch
			{
				_DefaultInfo.ItemUndockSleepSupport = _CurrentInfo.ItemUndockSleepSupport = (ENUM_COMMON_ITEM_SUPPORT)(Enum.Parse(typeof(ENUM_COMMON_ITEM_SUPPORT), "2"));
			}
			// A tab whose item is hidden gets the same fallback value as a failed tab query.
			if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide == _CurrentInfo.ItemUndockSleepSupport)
            {
				_DefaultInfo.TabSupportType = _CurrentInfo.TabSupportType = (ENUM_COMMON_ITEM_SUPPORT)(Enum.Parse(typeof(ENUM_COMMON_ITEM_SUPPORT), "2"));
			}
			LogHelper.WriteWithMethod("Return");
		}

		public override bool ToSaveData(BaseModel infoModel)
		{
			LogHelper.WriteWithMethod("Enter");
			// Returns false for any model that is not an UndockModel, or when the tab support is
			// not exactly Support_Show.
			if (!(infoModel is UndockModel) || ENUM_COMMON_ITEM_SUPPORT.Support_Show != _CurrentInfo.TabSupportType)
			{
				return false;
            }

			bool retvalue = true;

			UndockModel undockModel = infoModel as UndockModel;

			// Calls the interface only for a shown item whose value has changed; otherwise the
			// method returns true without writing.
			if (ENUM_COMMON_ITEM_SUPPORT.Support_Show == _CurrentInfo.ItemUndockSleepSupport && undockModel.ItemUndockSleepValue != _CurrentInfo.ItemUndockSleepValue)
			{
				try
				{
					_UndockSleepCOM.SetUndockSleepType((ENUM_COMMON_ITEM_ENABLE)undockModel.ItemUndockSleepValue);
					_CurrentInfo.ItemUndockSleepValue = undockModel.ItemUndockSleepValue;
					if (EnumTrueFalse.Enum_True == _CurrentInfo.ItemUndockSleepReboot && !App.IsNeedRestart)
					{
						App.IsNeedRestart = true;
					}
					OutputEventLog("Undock and Sleep", "Undock and Sleep", undockModel.ItemUndockSleepValue);

				}
				catch (Exception ex)
				{
					// Rolls the caller's model back to the last value written, queues the error
					// under its label key, and reports false.
					undockModel.ItemUndockSleepValue = _CurrentInfo.ItemUndockSleepValue;
					retvalue = false;
					App.ExceptionList.Add(new SaveSettingsException("Undock_Sleep_Label", ex));
				}
			}

			LogHelper.WriteWithMethod("Return");
			return retvalue;
		}
	}
}
