using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	///  STRUCT_KB_ITEM_STATUS_INFOR
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct STRUCT_KB_ITEM_STATUS_INFOR
	{
		#region Fields and Atributes.
		/// <summary>
		/// KB Item Type.
		/// </summary>
		public ENUM_KEYBOARD_ITEM_TYPE KbItemType;

		/// <summary>
		/// Status of Item Support.
		/// </summary>
		public ENUM_COMMON_ITEM_SUPPORT IsSupport;

		/// <summary>
		/// Status Description.
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)]
		public string strStatusDes;

		/// <summary>
		/// Title Of item description.
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)]
		public string strTitleDes;

		/// <summary>
		/// Item to show status
		/// </summary>
		public UNION_KB_ITEM_STATUS StatusType;
		#endregion Fields and Atributes.
	}
}
