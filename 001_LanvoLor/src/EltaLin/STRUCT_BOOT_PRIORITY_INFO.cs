using System;
using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	/// Boot Priority information.
	/// </summary>
	[TypeIdentifier("f4d37529-0bf5-4507-8cee-c361c8d945f8", "EltaLin.STRUCT_BOOT_PRIORITY_INFO")]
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
