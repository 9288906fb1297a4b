using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	///   Cache Infomration
	/// </summary>
	[TypeIdentifier("f4d37529-0bf5-4507-8cee-c361c8d945f8", "EltaLin._THA_CACHE_INFO_HDR")]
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
