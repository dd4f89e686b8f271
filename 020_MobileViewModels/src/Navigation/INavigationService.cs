/*
 * Core navigation: push an instance, or a type with an optional parameter, replace the back stack
 * from a configuration, close a view model, and raise or observe BeforeNavigate.
 */
using System;

namespace Mobile.ViewModels.Navigation
{
    public interface INavigationService
    {
        void Push(INavigatableViewModel viewModelInstance);

        void Push(Type viewModelType, object parameter = null);

        void SetBackStack(IBackStackConfiguration backStackConfiguration);
        
        void Close(INavigatableViewModel viewModel);
        
        event Action BeforeNavigate;
        
        void RaiseBeforeNavigate();
    }
}
