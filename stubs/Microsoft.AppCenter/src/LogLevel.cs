// Part of the small stand-in for Microsoft.AppCenter written for this project (see README.md).
namespace Microsoft.AppCenter
{
    /// <summary>
    /// How much the SDK itself logs, from everything (Verbose) to nothing (None).
    /// </summary>
    public enum LogLevel
    {
        Verbose,
        Debug,
        Info,
        Warn,
        Error,
        Assert,
        None
    }
}
