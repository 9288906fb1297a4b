/// <summary>
/// log module
/// </summary>
namespace ZenveLia
{
    /// <summary>
    /// log output destination
    /// </summary>
    public enum LogDest
    {
        /// <summary>
        /// None is zero, so an unset destination writes no log output.
        /// </summary>
        None,
        Debugger,
        File,
        FileAppend
    }
}
