/*
 * Pairs a platform-neutral level with the panel it is drawn in and that chart's colors view model,
 * forming the base wrapper for chart levels. Dispose does nothing here; it is virtual so target
 * levels can release their subscriptions.
 */
using Common.ViewModels.Charts.Targets;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Targets
{
    public class MobileLevelViewModel : ViewModel, IMobileLevelViewModel
    {
        public MobileLevelViewModel(
            IPanelContext panelContext,
            ILevelViewModel levelViewModel)
        {
            PanelContext = panelContext;
            LevelViewModel = levelViewModel;
            ColorsViewModel = panelContext.ChartContext.ColorsViewModel;
        }

        public IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        public IPanelContext PanelContext { get; }

        public ILevelViewModel LevelViewModel { get; }

        public virtual void Dispose()
        {
        }
    }
}
