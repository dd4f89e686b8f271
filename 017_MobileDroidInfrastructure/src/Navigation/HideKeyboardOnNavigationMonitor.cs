/*
 * Hides the soft keyboard whenever navigation is about to happen: the constructor subscribes to
 * the navigation service's BeforeNavigate event, and Dispose unsubscribes. When the event fires
 * and the keyboard is reported visible, the hide call is queued on the UI thread dispatcher at low
 * priority and not awaited, so navigation goes on without waiting for it.
 */
using System;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Droid.Infrastructure.Navigation
{
    public class HideKeyboardOnNavigationMonitor : IHideKeyboardOnNavigationMonitor, IDisposable
    {
        private readonly IHideKeyboardUIThreadService _hideKeyboardUIThreadService;
        private readonly INavigationService _navigationService;
        private readonly ISoftKeyboardIsVisibleValueSource _softKeyboardIsVisibleValueSource;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public HideKeyboardOnNavigationMonitor(INavigationService navigationService,
                                               IUIThreadDispatcher uiThreadDispatcher,
                                               ISoftKeyboardIsVisibleValueSource softKeyboardIsVisibleValueSource,
                                               IHideKeyboardUIThreadService hideKeyboardUIThreadService)
        {
            _navigationService = navigationService;
            _uiThreadDispatcher = uiThreadDispatcher;
            _softKeyboardIsVisibleValueSource = softKeyboardIsVisibleValueSource;
            _hideKeyboardUIThreadService = hideKeyboardUIThreadService;
            _navigationService.BeforeNavigate += NavigationServiceOnBeforeNavigate;
        }

        private void NavigationServiceOnBeforeNavigate()
        {
            // Visibility is read when the event fires; if the keyboard is hidden, nothing is
            // queued.
            if (_softKeyboardIsVisibleValueSource.Value == false)
            {
                return;
            }

            // The token cannot be cancelled and the task is not kept, so a queued hide still runs
            // even if the monitor is disposed in the meantime.
            _uiThreadDispatcher.ExecuteAsync(() => _hideKeyboardUIThreadService.HideKeyboard(),
                                             DispatcherPriority.Low,
                                             System.Threading.CancellationToken.None);
        }

        public void Dispose()
        {
            _navigationService.BeforeNavigate -= NavigationServiceOnBeforeNavigate;
        }
    }
}
