using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	///  UNION_KB_ITEM_STATUS
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack = 4)]
	public struct UNION_KB_ITEM_STATUS
	{
		#region Fields and Atributes.
		/// <summary>
		/// ENUM_KEYBOARD_ITEM_STATUS_TYPE
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_KEYBOARD_ITEM_STATUS_TYPE KB_TouchPadType;

		/// <summary>
		/// ENUM_KEYBOARD_ITEM_STATUS_TYPE
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_KEYBOARD_ITEM_STATUS_TYPE KB_WirelessType;

		/// <summary>
		/// ENUM_KEYBOARD_ITEM_STATUS_TYPE
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_KEYBOARD_ITEM_STATUS_TYPE KB_NumericOverlayType;

		/// <summary>
		/// ENUM_KEYBOARD_ITEM_STATUS_TYPE
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_KEYBOARD_ITEM_STATUS_TYPE KB_CursorOverlayType;

		/// <summary>
		/// ENUM_KEYBOARD_ITEM_STATUS_TYPE
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_KEYBOARD_ITEM_STATUS_TYPE KB_BacklightType;

		/// <summary>
		/// ENUM_KEYBOARD_POWER_PLAN_STATUS_TYPE
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_KEYBOARD_POWER_PLAN_STATUS_TYPE KB_PowerPlanType;

		/// <summary>
		/// ENUM_KEYBOARD_POWER_COOLING_STATUS_TYPE
		/// </summary>
		[FieldOffset(0), MarshalAs(UnmanagedType.U4)]
		public ENUM_KEYBOARD_POWER_COOLING_STATUS_TYPE KB_PowerCoolingType;
		#endregion Fields and Atributes.
	}
}
