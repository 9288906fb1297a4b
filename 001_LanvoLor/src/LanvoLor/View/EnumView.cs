namespace LanvoLor.View
{
    /// <summary>
    /// MsgBox Button Type
    /// </summary>
    public enum MsgBoxButtonType
    {
        /// <summary>
        /// None is zero, so an unset button type shows no buttons.
        /// </summary>
        None,
        IsOkBtn,
        IsYesNoBtn
    }

    /// <summary>
    /// MsgBox Image Type
    /// </summary>
    public enum MsgBoxImageType
    {
        /// <summary>
        /// None is zero and is the default when no image is set.
        /// </summary>
        None,
        Question,
        Warning,
        Error
    }
}
