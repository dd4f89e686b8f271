/*
 * Describes the positions tab: a flat UI-thread collection of position rows and an expandable
 * adapter for aggregated groups, with flags for which of the two the view shows. It also carries a
 * loading status, a positions count, and a close-positions command with its own visibility flag
 * and label text.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    using Analytic;
    using Collections;
    using Commands;
    using Common.ViewModels.Collections;
    using Main.ActionButton;
    using Tabs;

    public interface IPositionsTabViewModel : ITabViewModel, IAnalyticIdProvider, ITitleProvider, IActionButtonOwner, ITitleAndBadgeProvider
    {
        UIThreadCollection<IPositionViewModel> Positions { get; }
        IExpandableCollectionAdapter AggregatedPositions { get; }

        IMobileCommand ClosePositionsCommand { get; }
        bool IsClosePositionsCommandVisible { get; }

        ILoadingStatusViewModel LoadingStatusViewModel { get; }
        int PositionsCount { get; }
        bool IsShowingPositionsTableView { get; }
        bool IsShowingAggregatedPositions { get; }
        string ClosePositionsCommandText { get; }
    }
}
