using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	///  STRUCT_COMMON_ITEM_INFOR
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 4)]
	public struct STRUCT_COMMON_ITEM_INFOR
	{
		#region Fields and Atributes
		/// <summary>
		/// Item Type
		/// </summary>
		public ENUM_COMMON_ITEM_TYPE ItemType;

		/// <summary>
		/// Status of Item Support
		/// </summary>
		public ENUM_COMMON_ITEM_SUPPORT IsSupport;

		/// <summary>
		/// Current Setting for select Item
		/// </summary>
		public UNION_COMMON_ITEM_SETTING CurrentSetting;

		/// <summary>
		/// BIOS Default Value for select item
		/// </summary>
		public UNION_COMMON_ITEM_SETTING DefaultSetting;

		/// <summary>
		/// Combox Support
		/// </summary>
		public int iSupportTypes;

		/// <summary>
		/// Change Settings need to reboot
		/// </summary>
		public int bNeedReboot;

		#endregion Fields and Atributes
	}
}
