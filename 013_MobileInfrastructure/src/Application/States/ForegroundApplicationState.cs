/*
 * Tracks whether the app is in the foreground by setting the inherited IsActive flag from
 * lifecycle events: entering the foreground sets it true and entering the background sets it
 * false, and each change is logged. No lifecycle state is read at construction, so until the first
 * event arrives IsActive keeps whatever value the base type starts with. Dispose detaches both
 * handlers, after which lifecycle events no longer reach this instance.
 */
using Common.Infrastructure.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using System;

namespace Mobile.Infrastructure.Application.States
{
    public class ForegroundApplicationState : ApplicationStateBase, IForegroundApplicationState, IDisposable
    {
        private static readonly ILogger _logger =
            LoggerFactory.GetClassLogger(nameof(ForegroundApplicationState));

        private readonly IApplicationLifecycleEventsSource _applicationLifecycleEventsSource;

        public ForegroundApplicationState(IApplicationLifecycleEventsSource applicationLifecycleEventsSource)
        {
            _applicationLifecycleEventsSource = applicationLifecycleEventsSource;

            _applicationLifecycleEventsSource.EnterForeground += ApplicationOnEnterForeground;
            _applicationLifecycleEventsSource.EnterBackground += ApplicationOnEnterBackground;
        }

        private void ApplicationOnEnterForeground()
        {
            _logger.Info($"{nameof(ForegroundApplicationState)} Activated");

            IsActive = true;
        }

        private void ApplicationOnEnterBackground()
        {
            _logger.Info($"{nameof(ForegroundApplicationState)} Deactivated");

            IsActive = false;
        }

        public void Dispose()
        {
            _applicationLifecycleEventsSource.EnterForeground -= ApplicationOnEnterForeground;
            _applicationLifecycleEventsSource.EnterBackground -= ApplicationOnEnterBackground;
        }
    }
}
