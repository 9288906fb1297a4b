using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	///   Cache Infomration
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
	public struct _THA_CACHE_INFO_HDR
	{
		/// <summary>
		///  signature
		/// </summary>
		public uint ulSignature;

		/// <summary>
		/// Build Number
		/// </summary>
		public uint ulAPIFuncRev;

		/// <summary>
		/// Reserved
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.U4)]
		public uint[] ulReserved;
	}
}
