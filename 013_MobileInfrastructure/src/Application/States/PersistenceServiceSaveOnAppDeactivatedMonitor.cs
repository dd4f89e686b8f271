/*
 * Starts a save of persisted data each time the foreground application state raises Deactivated.
 * The constructor asserts that it runs on the main thread before subscribing, and Dispose removes
 * the handler so no save is started after disposal.
 */
using Common.Domain.Persistence;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using System;

namespace Mobile.Infrastructure.Application.States
{
    [Export(InstanceKind.Single, typeof(IPersistenceServiceSaveOnAppDeactivatedMonitor))]
    public class PersistenceServiceSaveOnAppDeactivatedMonitor : IPersistenceServiceSaveOnAppDeactivatedMonitor, IDisposable
    {
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private readonly IPersistenceService _persistenceService;

        public PersistenceServiceSaveOnAppDeactivatedMonitor(
            IForegroundApplicationState foregroundApplicationState, IPersistenceService persistenceService)
        {
            ThreadAssert.IsMain();

            _foregroundApplicationState = foregroundApplicationState;
            _persistenceService = persistenceService;

            // Each Deactivated raise starts its own save, and nothing here merges or skips
            // repeated raises.
            _foregroundApplicationState.Deactivated += ApplicationStateOnDeactivated;
        }

        private void ApplicationStateOnDeactivated()
        {
            _persistenceService.SaveAsync();
        }

        public void Dispose()
        {
            _foregroundApplicationState.Deactivated -= ApplicationStateOnDeactivated;
        }
    }
}
