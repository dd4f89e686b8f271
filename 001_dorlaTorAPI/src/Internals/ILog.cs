namespace dorlaTor.API.Internals
{
    /// <summary>
    /// The algorithm's log.
    /// </summary>
    public interface ILog
    {
        void Write(LogMessageType messageType, string message);
    }
}
