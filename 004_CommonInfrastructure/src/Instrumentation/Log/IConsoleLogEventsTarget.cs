namespace Common.Infrastructure.Instrumentation.Log
{
    /// <summary>
    /// The log target that writes to the platform console; at most one is added to a log service.
    /// </summary>
    public interface IConsoleLogEventsTarget : ILogEventsTarget
    {
    }
}
