/*
 * Wraps a navigation action in a command that locks itself while a navigation it started is in
 * progress. During each execution it listens to the navigation service's BeforeNavigate only
 * around the action. The first such event sets the navigating flag and raises CanExecuteChanged.
 * The flag clears when the back stack source reports a change, which enables the command again.
 * Listeners added through AddOnExecuteListener run before the action on every execution.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Commands
{
    /// <summary>
    /// Once its action has started a navigation, the command stays disabled until the UI back stack
    /// has changed, so a quick second tap cannot open the same screen twice.
    /// </summary>
    public class NavigationCommand : MobileCommandBase, INavigationCommand
    {
        private readonly Func<bool> _canExecute;
        private readonly Action _execute;
        private readonly INavigationService _navigationService;
        private readonly IUIBackStackMainThreadEventSource _uiBackStackMainThreadEventSource;
        /// <summary>
        /// Listeners run in the order added; a listener added twice runs twice.
        /// </summary>
        private readonly List<Action> _onExecuteListeners = new List<Action>();
        private bool _isNavigating;

        public NavigationCommand(Action execute,
            IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource,
            INavigationService navigationService)
            : this(execute, null, uiBackStackMainThreadEventSource, navigationService)
        {
        }

        public NavigationCommand(Action execute,
            Func<bool> canExecute,
            IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource,
            INavigationService navigationService)
            : base(true)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
            _uiBackStackMainThreadEventSource = uiBackStackMainThreadEventSource;
            _navigationService = navigationService;

            // This subscription lasts for the command's whole life, so only Dispose releases the
            // command from the event source.
            _uiBackStackMainThreadEventSource.AfterUIBackStackChanged += OnAfterUIBackStackChanged;
        }

        public INavigationCommand AddOnExecuteListener(Action listener)
        {
            // Returns this so listeners can be chained onto the construction.
            _onExecuteListeners.Add(listener);
            return this;
        }

        protected override bool CanExecuteForMainThread()
        {
            // While the flag is set, the caller's check is not evaluated at all.
            return !_isNavigating && (_canExecute == null || _canExecute());
        }

        /// <summary>
        /// Only a navigation that the action itself starts locks the command; an action that does
        /// not navigate leaves it enabled.
        /// </summary>
        protected override void ExecuteForMainThread()
        {
            // Looping over a copy lets a listener add another listener without the list changing
            // during enumeration. The new listener runs from the next execution.
            foreach (var listener in _onExecuteListeners.ToArray())
            {
                listener();
            }

            _navigationService.BeforeNavigate += OnBeforeNavigate;
            try
            {
                _execute();
            }
            finally
            {
                // The finally removes the handler even if the action throws, so later unrelated
                // navigations cannot set the flag.
                _navigationService.BeforeNavigate -= OnBeforeNavigate;
            }
        }

        private void OnBeforeNavigate()
        {
            // A second navigation inside the same action raises no further event.
            if (_isNavigating)
            {
                return;
            }

            _isNavigating = true;
            RaiseCanExecuteChanged();
        }

        private void OnAfterUIBackStackChanged()
        {
            // Back stack changes that follow no navigation from this command are ignored and raise
            // nothing.
            if (!_isNavigating)
            {
                return;
            }

            _isNavigating = false;
            RaiseCanExecuteChanged();
        }

        public override void Dispose()
        {
            _uiBackStackMainThreadEventSource.AfterUIBackStackChanged -= OnAfterUIBackStackChanged;
            base.Dispose();
        }
    }
}
