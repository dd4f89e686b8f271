/*
 * Starts the application from an untyped hint and reports whether it has started.
 */
using System;

namespace Mobile.Infrastructure.Bootstrapper
{
    public interface IApplicationStartupHandler
    {
        void Start(object hint);

        bool IsStarted { get; }
        event Action NavigatesEverywhereExceptLoginScreen;
    }
}
