using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	/// ITRCM COM Interface
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("3AB67991-7FA7-4877-BC90-6633A1592A77")]
	public interface ITRCM
	{
		/// <summary>
		/// Get Common Item Info of the TRCM Function Enable/Disable Setting.
		/// </summary>
		///
		/// <param name="pItemInfo">Common Item Info</param>
		void GetTRCMType([In, Out] ref STRUCT_COMMON_ITEM_INFOR pItemInfo);

		/// <summary>
		/// Set TRCM Function Enable/Disable Setting.
		/// </summary>
		///
		/// <param name="type">Disable or Enable</param>
		void SetTRCMType([In, MarshalAs(UnmanagedType.U4)] ENUM_COMMON_ITEM_ENABLE type);

		/// <summary>
		/// Get the supports of TRCM tab.
		/// </summary>
		///
		/// <param name="pSupportType">Support Type</param>
		void GetTabTRCMSupportType([In, Out] ref ENUM_COMMON_ITEM_SUPPORT pSupportType);
	}
}
