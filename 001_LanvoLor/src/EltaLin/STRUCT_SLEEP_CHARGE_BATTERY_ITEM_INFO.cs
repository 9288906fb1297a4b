using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	/// STRUCT_SLEEP_CHARGE_BATTERY_ITEM_INFO
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct STRUCT_SLEEP_CHARGE_BATTERY_ITEM_INFO
	{
		#region Fields and Atributes.
		/// <summary>
		/// Status of Item Support
		/// </summary>
		public ENUM_COMMON_ITEM_SUPPORT IsSupport;

		/// <summary>
		/// Current Setting
		/// </summary>
		public STRUCT_SLEEP_CHARGE_BATTERY_MODE CurrentSetting;

		/// <summary>
		/// BIOS Default Setting
		/// </summary>
		public STRUCT_SLEEP_CHARGE_BATTERY_MODE DefaultSetting;

		/// <summary>
		/// Change Settings need to reboot
		/// </summary>
		public int bNeedReboot;
		#endregion Fields and Atributes.
	}

}
