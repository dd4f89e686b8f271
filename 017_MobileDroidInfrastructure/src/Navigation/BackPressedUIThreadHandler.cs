/*
 * Decides what a back press does by trying four outcomes in order: close the open main menu, step
 * a web view back, let the top fragment's view model handle it, or close the top fragment through
 * the navigation service. OnBackPressed runs on the UI thread and does not call HandleBackPress
 * directly. It starts it through a busy async operation that the constructor builds around it. Any
 * work on view models is dispatched to the main thread at middle priority with a token that cannot
 * be cancelled.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Async;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.WebView;
using ApplicationContext = Common.Domain.Application.Configuration.IBuildConfiguration;

namespace Mobile.Droid.Infrastructure.Navigation
{
    public class BackPressedUIThreadHandler : IBackPressedUIThreadHandler
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BackPressedUIThreadHandler));

        private readonly ApplicationContext _buildConfiguration;
        private readonly ICanGoBackOnWebViewService _canGoBackOnWebViewService;
        private readonly ICurrentTabViewModelService _currentTabViewModelService;
        /// <summary>
        /// Built from HandleBackPress in the constructor, so each back press goes through
        /// TryStartAsync on this operation.
        /// </summary>
        private readonly IBusyAsyncOperationWithParameter<bool> _handleBackPressBusy;
        /// <summary>
        /// Value is read only when a fragment is actually closed, so the navigation service is
        /// resolved on first use rather than at construction.
        /// </summary>
        private readonly Lazy<INavigationService> _lazyNavigationService;
        private readonly IMainMenuVisibilityService _mainMenuVisibilityService;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly ITopFragmentUIThreadService _topFragmentUIThreadService;
        private readonly IWebViewContainerBackPressedEventSource _webViewContainerBackPressedEventSource;

        public BackPressedUIThreadHandler(ITopFragmentUIThreadService topFragmentUIThreadService,
                                          IMainThreadDispatcher mainThreadDispatcher,
                                          IBusyAsyncOperationWithParameterFactory busyAsyncOperationWithParameterFactory,
                                          ICurrentTabViewModelService currentTabViewModelService,
                                          IMainMenuVisibilityService mainMenuVisibilityService,
                                          Lazy<INavigationService> lazyNavigationService,
                                          ICanGoBackOnWebViewService canGoBackOnWebViewService,
                                          IWebViewContainerBackPressedEventSource webViewContainerBackPressedEventSource,
                                          ApplicationContext buildConfiguration)
        {
            _topFragmentUIThreadService = topFragmentUIThreadService;
            _mainThreadDispatcher = mainThreadDispatcher;
            _currentTabViewModelService = currentTabViewModelService;
            _mainMenuVisibilityService = mainMenuVisibilityService;
            _lazyNavigationService = lazyNavigationService;
            _canGoBackOnWebViewService = canGoBackOnWebViewService;
            _webViewContainerBackPressedEventSource = webViewContainerBackPressedEventSource;
            _buildConfiguration = buildConfiguration;
            _handleBackPressBusy = busyAsyncOperationWithParameterFactory.Create<bool>(HandleBackPress);
        }

        /// <summary>
        /// Passing true for menuBackPressed skips the web view history step in HandleBackPress,
        /// even when the web view could go back.
        /// </summary>
        public async void OnBackPressed(bool menuBackPressed)
        {
            ThreadAssert.IsUI();
            await _handleBackPressBusy.TryStartAsync(menuBackPressed);
        }

        private async Task HandleBackPress(bool menuBackPressed)
        {
            _logger.Info("Back pressed");

            // An open menu takes priority, so a press while it is open only closes the menu and
            // nothing else happens.
            if (CloseMenuIfOpened())
            {
                return;
            }

            var currentTabViewModel = _currentTabViewModelService.CurrentTabViewModel;

            // Null when there is no top fragment; that null then reaches
            // CloseTopFragmentViewModel, which only logs it.
            var topFragmentViewModel = _topFragmentUIThreadService.TopFragment?.DataContext;

            // One container is enough, whether it is the current tab or the top fragment's data
            // context.
            var needNavigateBackWebView = currentTabViewModel is IWebViewContainer ||
                                          topFragmentViewModel is IWebViewContainer;
            // All three conditions are needed; for example, a menu back press on a web view with
            // history falls through to the custom handler or close steps.
            if (needNavigateBackWebView && _canGoBackOnWebViewService.CanGoBack && menuBackPressed == false)
            {
                _logger.Info("Navigating browser back");

                _webViewContainerBackPressedEventSource.Raise();
                return;
            }

            // The pattern match binds viewModel, but the custom handler is used only when
            // IsNeedCustomBackPressForRootApps agrees; otherwise the fragment is closed.
            if (topFragmentViewModel is ICustomBackPressedHandlerViewModel viewModel && IsNeedCustomBackPressForRootApps(viewModel))
            {
                _logger.Info($"{nameof(CloseTopFragmentViewModel)} rejected. {topFragmentViewModel.GetType()} handles back pressed event itself");
                await _mainThreadDispatcher.ExecuteAsync(viewModel.HandleBackPressed, DispatcherPriority.Middle, PublicCancellationToken.None);
                return;
            }

            await CloseTopFragmentViewModel(topFragmentViewModel);
        }

        /// <summary>
        /// With the bottom menu enabled every custom handler is used. Without it, root view models
        /// are skipped unless they are trade app view models: for a root that is not a trade app,
        /// the method returns false and the press closes the fragment.
        /// </summary>
        private bool IsNeedCustomBackPressForRootApps(ICustomBackPressedHandlerViewModel handler)
        {
            if (_buildConfiguration.IsBottomMenuEnabled)
            {
                return true;
            }

            return handler is ITradeAppViewModel || handler is not IRootViewModel;
        }

        private bool CloseMenuIfOpened()
        {
            if (_mainMenuVisibilityService.IsOpened == false)
            {
                return false;
            }

            // Clearing the flag closes the menu, and returning true tells HandleBackPress to stop
            // there.
            _mainMenuVisibilityService.IsOpened = false;
            _logger.Info("Close menu");
            return true;
        }

        private async Task CloseTopFragmentViewModel(object? topFragmentViewModel)
        {
            if (topFragmentViewModel == null)
            {
                _logger.Info("topFragmentViewModel is null");
                return;
            }

            _logger.Info("Closing top fragment " + topFragmentViewModel.GetType().Name);
            // The data context must implement INavigatableViewModel; the cast runs inside the
            // lambda, so another type throws InvalidCastException when the dispatched work runs.
            await _mainThreadDispatcher.ExecuteAsync(() => _lazyNavigationService.Value.Close((INavigatableViewModel) topFragmentViewModel), DispatcherPriority.Middle, PublicCancellationToken.None);
        }
    }
}
