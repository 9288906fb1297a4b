using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	/// IUndockSleep COM Interface.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("6A821026-6753-4A7B-A5FD-CB8187D6087F")]
	public interface IUndockSleep
	{
		/// <summary>
		/// Get Common Item Info of the Undock Sleep State Enable/Disable.
		/// </summary>
		void GetUndockSleepType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);

		/// <summary>
		/// Set Undock Sleep State Enable/Disable.
		/// </summary>
		void SetUndockSleepType([In, MarshalAs(UnmanagedType.U4)] ENUM_COMMON_ITEM_ENABLE type);

		/// <summary>
		/// Get the supports of Undock Sleep tab.
		/// </summary>
		void GetTabUndockSleepSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);

	}

}
