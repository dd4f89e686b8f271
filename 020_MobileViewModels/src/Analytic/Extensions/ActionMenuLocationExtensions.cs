/*
 * Converts a copy-app action menu location to its analytic method string. Each of the three listed
 * locations has its own string. Any other value, such as an unlisted or cast integer, throws
 * ArgumentOutOfRangeException.
 */
using System;
using Mobile.ViewModels.Apps.CopyApp.Followers;

namespace Mobile.ViewModels.Analytic.Extensions
{
    public static class ActionMenuLocationExtensions
    {
        public static string ToAnalyticMethod(this ActionMenuLocation actionMenuLocation)
        {
            switch (actionMenuLocation)
            {
                case ActionMenuLocation.CopyingTab:
                    return "copyingTab";
                case ActionMenuLocation.FollowerDetailsScreen:
                    return "investmentScreen";
                case ActionMenuLocation.StrategyProviderDetails:
                    return "strategyScreen";
                default:
                    throw new ArgumentOutOfRangeException(nameof(actionMenuLocation), actionMenuLocation, null);
            }
        }
    }
}
