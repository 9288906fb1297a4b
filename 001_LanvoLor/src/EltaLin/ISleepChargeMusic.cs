using System;
using System.Runtime.InteropServices;

namespace EltaLin
{

	/// <summary>
	/// ISleepchargeMusic COM Interface
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("8AEDFEB0-737F-42C8-899F-7EF459C6F0C2")]
	public interface ISleepChargeMusic
	{
		/// <summary>
		/// Get Common Item Info of the SleepCharge Settings.
		/// ref STRUCT_COMMON_ITEM_INFOR: Can be set to ENUM_SLEEP_CHARGER_TYPE
		/// </summary>
		void GetSleepChargeType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);

		/// <summary>
		/// Set SleepCharge Settings.
		/// </summary>
		void SetSleepChargeType([In] ENUM_SLEEP_CHARGER_TYPE type);

		/// <summary>
		/// Get Common Item Info of the Sleep Music Settings.
		/// </summary>
		void GetSleepMusicType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);

		/// <summary>
		/// Set Sleep Music Settings.
		/// </summary>
		void SetSleepMusicType([In(), MarshalAs(UnmanagedType.U4)] ENUM_COMMON_ITEM_ENABLE type);

		/// <summary>
		/// Get Structure of the Sleep Charge Battery Mode Enable/Disable.
		/// </summary>
		void GetSleepChargeBatteryModeType([In, Out] ref STRUCT_SLEEP_CHARGE_BATTERY_ITEM_INFO pItemInfo);

		/// <summary>
		/// Set structure of the Sleep Charge Battery Mode Enable/Disable.
		/// </summary>
		void SetSleepChargeBatteryModeType([In] ref STRUCT_SLEEP_CHARGE_BATTERY_MODE pType);

		/// <summary>
		/// Get Common Item Info of the Sleep Toast Notice Enable/Disable.
		/// </summary>
		void GetSleepToastType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);

		/// <summary>
		/// Set Sleep Toast Notice Enable/Disable Settings.
		/// </summary>
		void SetSleepToastType([In] ENUM_COMMON_ITEM_ENABLE type);

		/// <summary>
		/// Get the default support of ENUM_COMMON_ITEM_SUPPORT.
		/// </summary>
		void GetSleepChargeMusicDefaultSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);

		/// <summary>
		/// Get the supports of Sleep Charge/Music tab.
		/// </summary>
		void GetTabSleepChargeMusicSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
	}

}
