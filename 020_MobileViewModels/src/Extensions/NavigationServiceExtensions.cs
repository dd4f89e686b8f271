/*
 * Sets the navigation back stack to a configuration holding a single entry for the given view
 * model type and an optional parameter, which defaults to null.
 */
using System;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Extensions
{
    public static class NavigationServiceExtensions
    {
        public static void SetBackStack(this INavigationService navigationService, Type viewModelType, object parameter = null)
        {
            var backStackConfiguration = new BackStackConfiguration(new[]
            {
                new BackStackConfigurationItem(viewModelType, parameter)
            });

            navigationService.SetBackStack(backStackConfiguration);
        }
    }
}
