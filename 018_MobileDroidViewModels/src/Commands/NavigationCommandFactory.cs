/*
 * Creates navigation commands that share one back-stack event source and one navigation service.
 * The overloads take a plain action with or without a can-execute check, or a view model type plus
 * optional parameter to push.
 */
using System;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.ViewModels.Commands
{
    public class NavigationCommandFactory : INavigationCommandFactory
    {
        private readonly IUIBackStackMainThreadEventSource _backStackMainThreadEventSource;
        private readonly INavigationService _navigationService;

        public NavigationCommandFactory(IUIBackStackMainThreadEventSource backStackMainThreadEventSource,
            INavigationService navigationService)
        {
            _backStackMainThreadEventSource = backStackMainThreadEventSource;
            _navigationService = navigationService;
        }

        public INavigationCommand Create(Action execute, Func<bool> canExecute)
        {
            return new NavigationCommand(execute, canExecute, _backStackMainThreadEventSource, _navigationService);
        }

        public INavigationCommand Create(Action execute)
        {
            return new NavigationCommand(execute, _backStackMainThreadEventSource, _navigationService);
        }

        /// <summary>
        /// The type and parameter are captured in the closure, so every execution pushes the same
        /// screen with the same parameter object.
        /// </summary>
        public INavigationCommand Create(Type viewModelType, object? parameter = null)
        {
            return new NavigationCommand(() => _navigationService.Push(viewModelType, parameter),
                _backStackMainThreadEventSource, _navigationService);
        }

        /// <summary>
        /// A navigation command already hands each execution over to the main thread, so a view
        /// model that lives on the UI thread can execute it from there unchanged.
        /// </summary>
        public INavigationCommand CreateOnUiThread(Action execute)
        {
            return Create(execute);
        }
    }
}
