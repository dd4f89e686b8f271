/*
 * Exposes three fixed month slots, each an integer percent paired with a display label, so a view
 * binds to set members rather than a collection. Unlike the card that holds it, it is not
 * disposable.
 */
using System.ComponentModel;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public interface IStrategyProviderFollowersChartViewModel : IViewModelWithRaisePropertyChanged, INotifyPropertyChanged
    {
        int Month1Percent { get; }
        string Month1FormattedLabel { get; }
        int Month2Percent { get; }
        string Month2FormattedLabel { get; }
        int Month3Percent { get; }
        string Month3FormattedLabel { get; }
    }
}
