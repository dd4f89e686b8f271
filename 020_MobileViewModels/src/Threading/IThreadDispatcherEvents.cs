/*
 * Declares events that report dispatcher work by priority: when it is scheduled, when it starts
 * along with its action, and when it finishes.
 */
namespace Mobile.ViewModels.Threading
{
  using System;
  using Core.Framework.Extension.Threading;

  public interface IThreadDispatcherEvents
  {
    event Action<DispatcherPriority> Scheduled;
    event Action<DispatcherPriority, Action> Started;
    event Action<DispatcherPriority> Finished;
  }
}
