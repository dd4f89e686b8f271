/*
 * Configures the shared embedded chart for the symbol overview screen. It passes the symbol name
 * and the injected services to EmbeddedChartViewModel, fixes the remaining base options, and holds
 * no state of its own.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Tasks;
using Common.Domain.Application.Configuration;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Common.ViewModels.SymbolInfo;
using Mobile.Domain.Chart;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// Registered per dependency, so each resolution of ISymbolOverviewChartCardViewModel yields a
    /// new chart card.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ISymbolOverviewChartCardViewModel))]
    public sealed class SymbolOverviewChartCardViewModel : EmbeddedChartViewModel, ISymbolOverviewChartCardViewModel
    {
        /// <summary>
        /// No position is bound, since positionId is null. The chart scales to fit the price graph
        /// and pending orders are visible. Every other argument except buildConfiguration is
        /// forwarded to the base in the order shown.
        /// </summary>
        public SymbolOverviewChartCardViewModel(
            string symbolName,
            IChartViewModelFactory chartViewModelFactory,
            IFactory<IShowFavoriteChartFramesDialogCommand> showFavoriteChartFramePeriodDialogCommandFactory,
            IFactory<IChartFramePeriodViewModel> timeFrameViewModelFactory,
            ITaskSchedulersProvider taskSchedulersProvider,
            INavigationCommandFactory navigationCommandFactory,
            INavigationService navigationService,
            IBuildConfiguration buildConfiguration,
            IThreadSafeChartContextFactory threadSafeChartContextFactory,
            IChartSettingsPersistenceService chartSettingsPersistenceService,
            IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
            IFactory<IThreadSafeChartContext, IThreadSafeChartContextPersistenceBehavior> threadSafeChartContextPersistenceBehaviorFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
            : base(
                symbolName,
                positionId: null,
                ScaleToFitMode.FitPriceGraph,
                PendingOrdersVisibilityMode.Visible,
                  chartViewModelFactory,
                showFavoriteChartFramePeriodDialogCommandFactory,
                timeFrameViewModelFactory,
                taskSchedulersProvider,
                navigationCommandFactory,
                navigationService,
                threadSafeChartContextFactory,
                chartSettingsPersistenceService,
                favoriteChartFramePeriodPersistenceService, 
                threadSafeChartContextPersistenceBehaviorFactory, 
                mobileRelayCommandFactory)
        {
        }

        /// <summary>
        /// Fixed to true for this card rather than computed per symbol.
        /// </summary>
        protected override bool IsSymbolTradeAvailable => true;

        /// <summary>
        /// Also fixed to true, so the base receives a constant answer for whether position and
        /// order options apply to this chart.
        /// </summary>
        protected override bool ShowPositionsAndOrdersOptions => true;
    }
}
