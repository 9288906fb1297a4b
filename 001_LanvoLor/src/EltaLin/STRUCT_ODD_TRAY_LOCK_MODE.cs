using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	/// STRUCT_ODD_TRAY_LOCK_MODE
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct STRUCT_ODD_TRAY_LOCK_MODE
	{
		/// <summary>
		/// Set Default (True or False)
		/// </summary>
		public int bSetDefault;

		/// <summary>
		/// Enable or Disable (True or False)
		/// </summary>
		public int bIsEnable;

		/// <summary>
		/// Lock Time
		/// </summary>
		public ENUM_ODD_TRAY_LOCK_TYPE iLockTime;
	}

}
