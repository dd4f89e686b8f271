/*
 * Chart tab of the modify-position screen, built on the embedded chart view model. It takes the
 * symbol name and the position id from contexts in the screen's lifetime scope and passes them to
 * the base. It also passes scaling that fits both the price graph and the position, and keeps
 * pending orders hidden. Trading from the symbol and the positions-and-orders options are switched
 * off. The tab has the localized Chart title, no info message and an empty toolbar list.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Container;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Tasks;
using Mobile.Domain.Chart;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.Tutorial;
using Mobile.LocalizedStrings;
using Common.Domain.Application.Configuration;
using Common.Domain.Symbols;
using Common.ViewModels.Extensions;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    [Export(InstanceKind.PerDependency, "ModifyPosition", typeof(IModifyPositionChartTabViewModel))]
    public sealed class ModifyPositionChartTabViewModel : EmbeddedChartViewModel, IModifyPositionChartTabViewModel
    {
        protected override bool IsSymbolTradeAvailable => false;

        protected override bool ShowPositionsAndOrdersOptions => false;

        public string AnalyticScreenId => nameof(ModifyPositionChartTabViewModel);

        public string Title => MobileStrings.Chart;

        public string TabInfoMessage => null;

        /// <summary>
        /// The list is created empty and nothing here adds to it, so the tab shows no toolbar items
        /// unless another part of the program fills the list.
        /// </summary>
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new List<IToolbarItemViewModel>();

        /// <summary>
        /// The context values are read once, at construction. The chart is bound to that symbol and
        /// position id and is not rebuilt if the contexts change later. Both contexts must already
        /// hold values, which the screen arranges by creating its contexts before adding tabs.
        /// </summary>
        [ImportingConstructor]
        public ModifyPositionChartTabViewModel(
            IContext<ISymbol> symbolContext,
            IContext<Common.Domain.Trading.Positions.IPosition> positionContext,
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
                symbolContext.Value.Name,
                positionContext.Value.Id,
                ScaleToFitMode.FitPriceGraphAndPosition,
                PendingOrdersVisibilityMode.Invisible,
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
    }
}
