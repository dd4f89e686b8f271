/*
 * Runs a one-off initialization for an app the first time it becomes the selected app. A table
 * maps app kinds to actions, and each Changed notification from the current-app service looks up
 * the selected kind, removes its entry and invokes it, so each action runs at most once. Only
 * Blotter has an entry, and its initialization service is resolved lazily inside the action.
 */
using Core.Container.Attributes;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;
using Mobile.Infrastructure.Blotter.Initialize;
using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Application
{
    [Export(InstanceKind.Single, typeof(ICurrentAppAutomaticInitializationService))]
    public class CurrentAppAutomaticInitializationService : ICurrentAppAutomaticInitializationService, IDisposable
    {
        private readonly ICurrentAppService _currentAppService;
        private readonly Dictionary<AppKind, Action> _pendingInitializations;

        public CurrentAppAutomaticInitializationService(
            ICurrentAppService currentAppService,
            Lazy<IBlotterAppInitializationService> blotterAppInitializationServiceLazy)
        {
            _currentAppService = currentAppService;

            _pendingInitializations = new Dictionary<AppKind, Action>
            {
                [AppKind.Blotter] = () => { blotterAppInitializationServiceLazy.Value.Initialize(); }
            };

            _currentAppService.Changed += InitializeCurrentAppIfNeeded;
        }

        public void InitializeCurrentAppIfNeeded()
        {
            var currentApp = _currentAppService.SelectedApp;

            if (!_pendingInitializations.TryGetValue(currentApp, out var initialization))
            {
                return;
            }

            // Removing before invoking means neither a Changed raised during initialization nor an
            // initialization that throws can make the same action run again.
            _pendingInitializations.Remove(currentApp);
            initialization();
        }

        public void Dispose()
        {
            _currentAppService.Changed -= InitializeCurrentAppIfNeeded;
        }
    }
}
