/*
 * Checks whether the back stack contains a view model of exactly the given type.
 */
using System;
namespace Mobile.ViewModels.Navigation
{
    public interface IBackStackInformationService
    {
        bool ContainsExactType(Type viewModel);
    }
}
