/*
 * Single-method contract for showing a notification about filtered strategy sorting.
 */
namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    public interface IFilteredStrategySortingNotificationService
    {
        void ShowNotification();
    }
}
