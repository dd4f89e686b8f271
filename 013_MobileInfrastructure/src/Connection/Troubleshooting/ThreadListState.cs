/*
 * Troubleshooting state that holds the per-scheduler timing records, named after its own class.
 */
using Common.Domain.Application;

namespace Mobile.Infrastructure.Connection.Troubleshooting
{
  public class ThreadListState : IServiceState
  {
    public string Name { get; } = nameof(ThreadListState);

    public ThreadState[] States { get; set; }
  }
}
