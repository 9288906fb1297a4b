using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	///  STRUCT_KB_ITEM_TOAST_SETTING_INFOR
	/// </summary>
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
