namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    public interface IStrategiesFilter
    {
    }
}
