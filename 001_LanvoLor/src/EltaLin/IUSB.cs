using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	/// IUSB COM Interface.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("3F5F2AF0-6D65-496D-89E1-7BEED31A2C20")]
	public interface IUSB
	{

		/// <summary>
		/// Get Common Item Info of the USB CDP Enable/Disable.
		/// </summary>
		void GetUSBCDPModeType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);

		/// <summary>
		/// Set USB CDP Enable/Disable.
		/// </summary>
		void SetUSBCDPModeType([In, MarshalAs(UnmanagedType.U4)] ENUM_COMMON_ITEM_ENABLE type);

		/// <summary>
		/// Get Common Item Info of the USB 3.0 Controller Enable/Disable.
		/// </summary>
		void GetUSB30ControllerType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);

		/// <summary>
		/// Set USB 3.0 Controller Enable/Disable.
		/// </summary>
		void SetUSB30ControllerType([In, MarshalAs(UnmanagedType.U4)] ENUM_COMMON_ITEM_ENABLE type);

		/// <summary>
		/// Get Common Item Info of the Legacy USB Enable/Disable.
		/// </summary>
		void GetLegacyUSBType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);

		/// <summary>
		/// Set Legacy USB Enable/Disable.
		/// </summary>
		void SetLegacyUSBType([In, MarshalAs(UnmanagedType.U4)] ENUM_COMMON_ITEM_ENABLE type);

        /// <summary>
        /// Get the supports of USB tab.
        /// </summary>
        void GetTabUSBSupportType([In,Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);

	}

}
