using System.Runtime.InteropServices;

namespace EltaLin
{
    /// <summary>
    /// The main interface of the hardware settings component: the operation and event log.
    /// </summary>
    [ComImport, Guid("43152725-D6C5-45D7-B4C7-FCB6AAECD06B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMainFunction
    {
        void OutPutEvent(
            [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pstrTitle,
            [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pstrTabName,
            [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pstrItemName,
            [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pstrItemText,
            [In] uint uiValue);
        void OutPutView(
            [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pstrTitle,
            [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pstrDescription);
    };

    /// <summary>
    /// new MainFunction() creates the component; casting it to the other interfaces queries them.
    /// </summary>
    [ComImport, Guid("43152725-D6C5-45D7-B4C7-FCB6AAECD06B")]
    [CoClass(typeof(MainFunctionClass))]
    public interface MainFunction : IMainFunction
    {
    };

    [ComImport, Guid("67FBD647-FEF3-43C8-B91C-ACEFE9633FF6")]
    [ClassInterface(ClassInterfaceType.None)]
    public class MainFunctionClass
    {
    };
}
