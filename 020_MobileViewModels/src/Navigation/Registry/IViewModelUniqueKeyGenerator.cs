/*
 * Produces a string key for a given view model type.
 */
using System;

namespace Mobile.ViewModels.Navigation.Registry
{
    public interface IViewModelUniqueKeyGenerator
    {
        string Generate(Type viewModelType);
    }
}
