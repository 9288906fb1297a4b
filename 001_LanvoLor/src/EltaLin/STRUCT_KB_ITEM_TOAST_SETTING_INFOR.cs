using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	///  STRUCT_KB_ITEM_TOAST_SETTING_INFOR
	/// </summary>
	[TypeIdentifier("f4d37529-0bf5-4507-8cee-c361c8d945f8", "EltaLin.STRUCT_KB_ITEM_TOAST_SETTING_INFOR")]
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct STRUCT_KB_ITEM_TOAST_SETTING_INFOR
	{
		/// <summary>
		/// Default Settings
		/// </summary>
		public uint dwDefaultSettings;

		/// <summary>
		/// Current Settings
		/// </summary>
		public uint dwCurrentSettings;
	}
}
