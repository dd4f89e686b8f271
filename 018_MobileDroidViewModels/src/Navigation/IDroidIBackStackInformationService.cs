/*
 * Answers whether the back stack holds any view model assignable to the given types.
 */
using System;

namespace Mobile.Droid.ViewModels.Navigation
{
    public interface IDroidIBackStackInformationService
    {
        bool ContainsAnyAssignableType(params Type[] viewModelTypes);
    }
}
