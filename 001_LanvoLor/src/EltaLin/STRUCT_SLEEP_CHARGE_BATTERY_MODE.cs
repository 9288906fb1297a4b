using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	/// STRUCT_SLEEP_CHARGE_BATTERY_MODE
	/// </summary>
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
