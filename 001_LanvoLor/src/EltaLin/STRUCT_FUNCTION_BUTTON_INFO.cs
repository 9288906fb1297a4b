using System.Runtime.InteropServices;

namespace EltaLin
{
	/// <summary>
	/// STRUCT_FUNCTION_BUTTON_INFO
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
	public struct STRUCT_FUNCTION_BUTTON_INFO
	{
		#region Fields and Atributes.
		/// <summary>
		/// Funcion Button Type
		/// </summary>
		public ENUM_FUNCTION_BUTTON_TYPE ButtonName;

		/// <summary>
		/// Default Application
		/// </summary>
		public ENUM_FUNCTION_BUTTON_DEFAULT_APP ButtonDefaultApp;

		/// <summary>
		/// Button description
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)]
		public string strButtonDescription;

		/// <summary>
		/// Target path
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)]
		public string strButtonTargetPath;

		/// <summary>
		/// Option
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)]
		public string strButtonOption;

		/// <summary>
		/// Set Default
		/// </summary>
		public int bSetDefault;
		#endregion Fields and Atributes.
	}
}
