/*
 * Timing record for one task scheduler. Both times are milliseconds since application start,
 * written by ThreadsStateDaemon.
 */
namespace Mobile.Infrastructure.Connection.Troubleshooting
{
  public class ThreadState
  {
    public ThreadState(string threadName)
    {
      ThreadName = threadName;
    }

    public string ThreadName { get; }

    public long TaskScheduledTime { get; set; }

    public long TaskCompletedTime { get; set; }
  }
}
