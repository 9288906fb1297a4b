namespace LanvoLor.Base
{
    /// <summary>
    /// enum for Enable / Disable
    /// </summary>
    public enum EnumEnableDisable
    {
        /// <summary>
        /// Values match the interop enable flags, so 0 must stay Disable and 1 Enable.
        /// </summary>
        Enum_Disable = 0,
        Enum_Enable = 1,
    }

    /// <summary>
    /// enum for True / False
    /// </summary>
    public enum EnumTrueFalse
    {
        /// <summary>
        /// The interop BOOL fields use 0 for false and 1 for true.
        /// </summary>
        Enum_False = 0,
        Enum_True = 1,
    }
}
