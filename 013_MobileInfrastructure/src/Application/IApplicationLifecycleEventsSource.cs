/*
 * Source of events raised when the application enters the foreground or the background.
 */
using System;

namespace Mobile.Infrastructure.Application
{
  public interface IApplicationLifecycleEventsSource
  {
    event Action EnterForeground;

    event Action EnterBackground;
  }
}
