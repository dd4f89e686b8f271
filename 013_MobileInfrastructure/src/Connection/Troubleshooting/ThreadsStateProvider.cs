/*
 * Reports the thread timing records to troubleshooting. The daemon is created on the first
 * GetState, and each result wraps the same live array instead of a copy.
 */
using Common.Domain.Application;
using System;

namespace Mobile.Infrastructure.Connection.Troubleshooting
{
  public class ThreadsStateProvider : ITroubleshootingServiceStateProvider
  {
    private readonly Lazy<ThreadsStateDaemon> _mainThreadStateDaemonLazy;

    public ThreadsStateProvider(Lazy<ThreadsStateDaemon> mainThreadStateDaemonLazy)
    {
      _mainThreadStateDaemonLazy = mainThreadStateDaemonLazy;
    }

    public IServiceState GetState() => new ThreadListState
    {
      States = _mainThreadStateDaemonLazy.Value.ThreadsState
    };
  }
}
