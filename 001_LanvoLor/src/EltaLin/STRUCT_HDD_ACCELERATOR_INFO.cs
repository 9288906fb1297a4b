using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	/// HDD Accelerator information.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
	public struct STRUCT_HDD_ACCELERATOR_INFO
	{
		/// <summary>
		/// Support
		/// </summary>
		public ENUM_COMMON_ITEM_SUPPORT IsSupport;

		/// <summary>
		/// Version
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)]
		public string strVersion;

		/// <summary>
		/// Cache Info Setting
		/// </summary>
		public _THA_CACHE_INFO CacheInfo;

		/// <summary>
		/// Need to Reboot (True or False)
		/// </summary>
		public int bNeedReboot;
	}
}
