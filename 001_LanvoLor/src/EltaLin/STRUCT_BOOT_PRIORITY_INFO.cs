using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	/// Boot Priority information.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct STRUCT_BOOT_PRIORITY_INFO
	{
		/// <summary>
		/// Support.
		/// </summary>
		public ENUM_COMMON_ITEM_SUPPORT IsSupport;

		/// <summary>
		/// Current Boot Priority Settings.
		/// </summary>
		public Array pCurrentBootPrioritySetting;

		/// <summary>
		/// Default Boot Priority Settings.
		/// </summary>
		public Array pDefaultBootPrioritySetting;

		/// <summary>
		/// Need Reboot (True or False).
		/// </summary>
		public int bNeedReboot;
	}

}
