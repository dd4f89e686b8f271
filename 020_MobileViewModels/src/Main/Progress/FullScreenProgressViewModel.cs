/*
 * Exposes the full-screen progress service's loader and shade visibility for binding. The
 * properties read the service directly. Each service change event becomes a property-changed
 * notification for the matching property, and Dispose removes both subscriptions.
 */
namespace Mobile.ViewModels.Main.Progress
{
    using Core.Container.Attributes;

    using Mobile.ViewModels.Base;
    using Mobile.ViewModels.Services.Progress;

    [Export(InstanceKind.PerDependency, typeof(IFullScreenProgressViewModel))]
    public class FullScreenProgressViewModel : ViewModel,
                                               IFullScreenProgressViewModel
    {
        private readonly IFullScreenProgressService _fullScreenProgressService;

        public FullScreenProgressViewModel(IFullScreenProgressService fullScreenProgressService)
        {
            _fullScreenProgressService = fullScreenProgressService;
            _fullScreenProgressService.IsLoaderVisibleChanged += OnIsLoaderVisibleChanged;
            _fullScreenProgressService.IsShadeVisibleChanged += OnIsShadeVisibleChanged;
        }

        /// <summary>
        /// There is no cached copy, so a binding that reacts to the notification reads the
        /// service's current value.
        /// </summary>
        public bool IsLoaderVisible => _fullScreenProgressService.IsLoaderVisible;

        public bool IsShadeVisible => _fullScreenProgressService.IsShadeVisible;

        private void OnIsShadeVisibleChanged()
        {
            RaisePropertyChanged(nameof(IsShadeVisible));
        }

        private void OnIsLoaderVisibleChanged()
        {
            RaisePropertyChanged(nameof(IsLoaderVisible));
        }

        /// <summary>
        /// Removes the handlers that let the service keep this view model reachable through its
        /// events.
        /// </summary>
        public void Dispose()
        {
            _fullScreenProgressService.IsLoaderVisibleChanged -= OnIsLoaderVisibleChanged;
            _fullScreenProgressService.IsShadeVisibleChanged -= OnIsShadeVisibleChanged;
        }
    }
}
