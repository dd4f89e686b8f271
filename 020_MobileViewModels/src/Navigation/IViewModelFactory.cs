/*
 * Creates a navigatable view model instance from its type.
 */
using System;

namespace Mobile.ViewModels.Navigation
{
    public interface IViewModelFactory
    {
        INavigatableViewModel Create(Type viewModelType);
    }
}
