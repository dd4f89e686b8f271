/*
 * Keeps a maintenance screen on top and navigation locked while maintenance mode is on, and
 * unlocks navigation and closes that screen when the mode ends. The constructor subscribes to mode
 * changes and also handles a mode that is already active, so a service created during maintenance
 * still shows the screen. Every later change goes through OnMaintenanceModeChanged, and Dispose
 * removes the subscription.
 */
using Common.Domain.MaintenanceMode;
using Core.Container.Attributes;
using Mobile.ViewModels.MaintenanceMode;

namespace Mobile.ViewModels.Navigation
{
    /// <summary>
    /// Single instance that keeps the maintenance screen and the navigation lock in step with the
    /// maintenance mode for the app's lifetime.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IMaintenanceNavigationAutoStartupService))]
    public class MaintenanceNavigationAutoStartupService : IMaintenanceNavigationAutoStartupService
    {
        private readonly IMaintenanceModeInfoService _maintenanceModeInfoService;
        private readonly INavigationService _navigationService;
        private readonly INavigationState _navigationState;
        private readonly ITopViewModelService _topViewModelService;

        public MaintenanceNavigationAutoStartupService(
            IMaintenanceModeInfoService maintenanceModeInfoService,
            INavigationService navigationService,
            INavigationState navigationState,
            ITopViewModelService topViewModelService)
        {
            _navigationService = navigationService;
            _navigationState = navigationState;
            _topViewModelService = topViewModelService;

            _maintenanceModeInfoService = maintenanceModeInfoService;
            _maintenanceModeInfoService.MaintenanceModeChanged += OnMaintenanceModeChanged;

            // The check after subscribing covers a mode that was already on before any change
            // event could arrive.
            if (_maintenanceModeInfoService.MaintenanceMode.IsMaintenanceMode)
            {
                TryPushMaintenanceModeViewModel();
            }
        }

        private void OnMaintenanceModeChanged(Common.Domain.MaintenanceMode.MaintenanceMode maintenanceMode)
        {
            if (maintenanceMode.IsMaintenanceMode)
            {
                TryPushMaintenanceModeViewModel();
    
                return;
            }
            
            TryCloseMaintenanceModeViewModel();
        }

        private void TryPushMaintenanceModeViewModel()
        {
            // Pushes only when the top view model is not already a maintenance screen, so repeated
            // on-events do not stack copies.
            if (!(_topViewModelService.ViewModelInstance is IMaintenanceModeViewModel))
            {
                _navigationService.Push(typeof(MaintenanceModeViewModel));
            }
            
            // Locking comes after the push because NavigationServiceBase.Push returns early while
            // IsLocked is true; once set, the lock blocks every other push, close and back-stack
            // change.
            _navigationState.IsLocked = true;
        }

        private void TryCloseMaintenanceModeViewModel()
        {
            // Unlocking must come first because NavigationServiceBase.Close ignores calls while
            // locked, so the maintenance screen could not be closed otherwise.
            _navigationState.IsLocked = false;
            
            if (_topViewModelService.ViewModelInstance is IMaintenanceModeViewModel)
            {
                _navigationService.Close(_topViewModelService.ViewModelInstance);
            }
        }

        public void Dispose()
        {
            _maintenanceModeInfoService.MaintenanceModeChanged -= OnMaintenanceModeChanged;
        }
    }
}
