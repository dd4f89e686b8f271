/*
 * Holds the selected app kind in memory. Each real change is written through to the last-shown
 * persistence service and announced through `Changed`.
 */
using System;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;

namespace Mobile.Droid.ViewModels.Navigation
{
    public class CurrentAppService : ICurrentAppService
    {
        private readonly ILastShownAppPersistenceService _lastShownAppPersistenceService;
        /// <summary>
        /// Starts at `default(AppKind)`. It is not read back from the persistence service when the
        /// object is constructed.
        /// </summary>
        private AppKind _selectedApp;

        public event Action Changed;

        public CurrentAppService(ILastShownAppPersistenceService lastShownAppPersistenceService)
        {
            _lastShownAppPersistenceService = lastShownAppPersistenceService;
        }

        public AppKind SelectedApp
        {
            get => _selectedApp;
            set
            {
                // Assigning the current value again neither persists nor raises `Changed`.
                if (_selectedApp == value)
                {
                    return;
                }

                _selectedApp = value;
                _lastShownAppPersistenceService.AppKind = value;

                Changed.Raise();
            }
        }
    }
}
