using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	/// ISATA COM Interface
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("CFC16D6C-3D7A-4011-92E7-698E11060355")]
	public interface ISATA
	{

		/// <summary>
		/// Get Common Item Info of the eSATA Enable/Disable Setting.
		/// </summary>
		void GetESATAType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);

		/// <summary>
		/// Set eSATA Enable/Disable Setting.
		/// </summary>
		void SetESATAType([In] ENUM_COMMON_ITEM_ENABLE type);

		/// <summary>
		/// Get Common Item Info of the SATA Settings.
		/// ref STRUCT_COMMON_ITEM_INFOR: Can be set to ENUM_SATA_TYPE
		/// </summary>
		void GetSATAInterfaceSettingType([In, Out] ref STRUCT_COMMON_ITEM_INFOR result);

		/// <summary>
		/// Set Device Settings Selection
		/// </summary>
		void SetSATAInterfaceSettingType([In] ENUM_SATA_TYPE type);

		/// <summary>
		/// Get the supports of SATA tab.
		/// </summary>
		void GetTabSATASupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);

	}

}
