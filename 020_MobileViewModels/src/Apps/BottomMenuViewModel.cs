/*
 * Keeps the bottom-menu selection in step with the current app service and turns a user selection
 * into navigation. A value set through SelectedBottomMenuItem reaches OnBottomMenuItemChanged, the
 * change callback of _selectedApp, which navigates unless that app is already current. A Changed
 * event from the service writes the service's app back into the same field, and the equality guard
 * in the callback stops that write from navigating again. IsVisible mirrors the visibility value
 * source and is refreshed whenever that source is invalidated.
 */
using System;
using Common.Domain.Extensions;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Chat;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;
using Mobile.ViewModels.Apps.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Cancellation;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.ValueSources.Threading;
using static Common.Domain.Extensions.AsyncExtensions;

namespace Mobile.ViewModels.Apps
{
    /// <summary>
    /// PerDependency differs from the Single registrations in this group, and Dispose detaches
    /// the event handlers, so each instance must be disposed by its owner.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IBottomMenuViewModel))]
    public class BottomMenuViewModel : ViewModel, IBottomMenuViewModel
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BottomMenuViewModel));
        
        private readonly IAppCollectionVisibleOnCurrentScreenValueSource _appCollectionVisibleOnCurrentScreenValueSource;
        private readonly ICurrentAppService _currentAppService;
        private readonly ICalculatedField<bool> _isVisible;
        private readonly IMultiAppNavigationService _multiAppNavigationService;
        private readonly IMobileThreadSafeField<AppKind> _selectedApp;
        private readonly ISingularCancellationTokenProvider _singularCancellationTokenProvider;

        public BottomMenuViewModel(
            IAppCollectionVisibleOnCurrentScreenValueSource appCollectionVisibleOnCurrentScreenValueSource,
            ICurrentAppService currentAppService,
            IMultiAppNavigationService multiAppNavigationService,
            IFactory<IChatUnreadMessageCountValueSource> chatUnreadMessageCountValueSource,
            IFactory<ISingularCancellationTokenProvider> singularCancellationTokenProviderFactory)
        {
            _appCollectionVisibleOnCurrentScreenValueSource = appCollectionVisibleOnCurrentScreenValueSource;
            _currentAppService = currentAppService;
            _multiAppNavigationService = multiAppNavigationService;
            // The token provider is created for this instance, so cancelling only affects
            // navigations started from this menu.
            _singularCancellationTokenProvider = singularCancellationTokenProviderFactory.Create();

            // Both the public setter and the service sync write through this field, so every
            // selection change goes through OnBottomMenuItemChanged.
            _selectedApp = MobileThreadSafeFields.CreateMutable<AppKind>(this, OnBottomMenuItemChanged);

            // The calculated field holds the last computed value; RefreshIsVisible makes it read
            // the value source again.
            _isVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible),
                () => _appCollectionVisibleOnCurrentScreenValueSource.Value);

            _currentAppService.Changed += UpdateSelectedBottomMenuItem;
            _appCollectionVisibleOnCurrentScreenValueSource.Invalidated += RefreshIsVisible;

            ChatWithBrokerUnreadMessageCountViewModel =
                chatUnreadMessageCountValueSource.Create().ToThreadSafeViewModel();

            // This sets the initial selection before any Changed event arrives. If it reaches the
            // callback, the early return there skips navigation because the value equals the
            // service's app.
            UpdateSelectedBottomMenuItem();
        }

        public bool IsVisible => _isVisible.Value;

        public AppKind SelectedBottomMenuItem
        {
            get => _selectedApp.Get();

            set => _selectedApp.Set(value, nameof(SelectedBottomMenuItem));
        }

        public IThreadSafeValueSourceViewModel<int> ChatWithBrokerUnreadMessageCountViewModel { get; }

        private void UpdateSelectedBottomMenuItem()
        {
            _selectedApp.Set(_currentAppService.SelectedApp, nameof(SelectedBottomMenuItem));
        }

        private void RefreshIsVisible()
        {
            _isVisible.Refresh();
        }

        /// <summary>
        /// Each call first cancels any still-running navigation started by an earlier call, so with
        /// rapid taps only the latest navigation keeps its live token.
        /// </summary>
        private async void OnBottomMenuItemChanged(AppKind selectedApp)
        {
            _logger.Info($"OnBottomMenuItemChanged {selectedApp}");

            // This guard stops the write-back from UpdateSelectedBottomMenuItem and
            // SetItemBackWhenDepositClicked from starting a second navigation.
            if (_currentAppService.SelectedApp == selectedApp)
                return;

            await _multiAppNavigationService.NavigateTo(selectedApp, null,
                    _singularCancellationTokenProvider.CancelExistedAndCreateNew())
                .HandleCancellation();

            // This runs only after the navigation task finishes.
            SetItemBackWhenDepositClicked(selectedApp);
        }

        /// <summary>
        /// After the FundsManagement navigation, the highlight returns to whatever app the service
        /// now reports. For example, if Trade is still current, Trade becomes selected again; that
        /// write then hits the equality guard and does not navigate.
        /// </summary>
        private void SetItemBackWhenDepositClicked(AppKind selectedApp)
        {
            if (selectedApp == AppKind.FundsManagement)
                _selectedApp.Set(_currentAppService.SelectedApp, nameof(SelectedBottomMenuItem));
        }

        /// <summary>
        /// Unsubscribing from the shared services first means their events no longer reach this
        /// instance. The owned field, the child view model and the token provider are then
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            _appCollectionVisibleOnCurrentScreenValueSource.Invalidated -= RefreshIsVisible;
            _currentAppService.Changed -= UpdateSelectedBottomMenuItem;
            _selectedApp.Dispose();
            ChatWithBrokerUnreadMessageCountViewModel.Dispose();
            _singularCancellationTokenProvider.Dispose();
        }
    }
}
