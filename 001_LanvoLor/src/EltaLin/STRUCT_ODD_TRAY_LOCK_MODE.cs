using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	/// STRUCT_ODD_TRAY_LOCK_MODE
	/// </summary>
	[TypeIdentifier("f4d37529-0bf5-4507-8cee-c361c8d945f8", "EltaLin.STRUCT_ODD_TRAY_LOCK_MODE")]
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
