/*
 * Creates back stack entries either from a view model type and parameter or from an existing view
 * model.
 */
using System;
using Mobile.ViewModels;

namespace Mobile.Droid.ViewModels.Navigation
{
    public interface IBackStackItemFactory
    {
        IBackStackItem Create(Type viewModelType, object viewModelParameter);
        IBackStackItem Create(INavigatableViewModel viewModel);
    }
}
