using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	/// STRUCT_BIOS_EC_VERSION_INFOR
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
	public struct STRUCT_BIOS_EC_VERSION_INFOR
	{
		#region Fields and Atributes.
		/// <summary>
		/// BIOS Version Infor.
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)]
		public string strBIOSVersion;

		/// <summary>
		/// EC Version Infor.
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)]
		public string strECVersion;
		#endregion Fields and Atributes.
	}
}
