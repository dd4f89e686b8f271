/*
 * History tab contract: a UI-thread collection of deal rows, realized and total realized P/L as
 * thread-safe decimal sources, the tabs view type and a loading status.
 */
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IHistoryTabViewModel : ITabViewModel, IAnalyticIdProvider
    {
        UIThreadCollection<IDealViewModel> Items { get; }
        IThreadSafeValueSourceViewModel<decimal> RealizedPL { get; }
        IThreadSafeValueSourceViewModel<decimal> RealizedTotalPL { get; }
        TabsViewType TabsViewType { get; }
        ILoadingStatusViewModel LoadingStatusViewModel { get; }
    }
}
