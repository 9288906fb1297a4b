using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	/// STRUCT_SLEEP_CHARGE_BATTERY_MODE
	/// </summary>
	[TypeIdentifier("f4d37529-0bf5-4507-8cee-c361c8d945f8", "EltaLin.STRUCT_SLEEP_CHARGE_BATTERY_MODE")]
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct STRUCT_SLEEP_CHARGE_BATTERY_MODE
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
		/// Battery Limit
		/// </summary>
		public int iBatteryLimit;
	}
}
