using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	///_THA_CACHE_INFO
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
	public struct _THA_CACHE_INFO
	{
		/// <summary>
		/// Header Information
		/// </summary>
		public _THA_CACHE_INFO_HDR thaCacheInfoHdr;

		/// <summary>
		/// Cache Setting
		/// </summary>
		public uint ulCacheSetting;

		/// <summary>
		/// Cache Status
		/// </summary>
		public uint ulCacheStatus;

		/// <summary>
		/// Physycal Memory Capacity MB
		/// </summary>
		public uint ulPhyMemCapaMB;

		/// <summary>
		/// Recommand Capacity MB
		/// </summary>
		public uint ulRecomCapaMB;

		/// <summary>
		/// Cache Capacity MB
		/// </summary>
		public uint ulCacheCapaMB;

		/// <summary>
		/// Combo Box List Count
		/// </summary>
		public uint ulComboBoxListCnt;

		/// <summary>
		/// Combo Box Cache Capacity List MB
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6, ArraySubType = UnmanagedType.U4)]
		public uint[] ulComboBoxCacheCapaMBList;
	}
}
