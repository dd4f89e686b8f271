/*
 * Adds main-panel parts to the panel view model: loading status, bid and ask line wrappers,
 * trades, target, Ichimoku clouds, scroll-to-default, hanging request warnings and the tick volume
 * flag.
 */
using Common.ViewModels;
using Core.GuiSettings;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Panels.Lines;
using Mobile.ViewModels.Chart.Targets;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Chart.Warnings;
using Mobile.ViewModels.Colors;

namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>
    /// Main panel contains indicators.
    /// Bars, candles or lines drawings depend on the current chart type.
    /// </summary>
    public interface IMainPanelViewModel : IPanelViewModel
    {
        IChartLoadingStatusViewModel LoadingStatusViewModel { get; }

        ISpotPriceLineViewModelWrapper BidLineViewModelWrapper { get; }
        ISpotPriceLineViewModelWrapper AskLineViewModelWrapper { get; }

        IUIThreadTradeCollectionViewModel Trades { get; }
        IUIThreadTargetViewModel Target { get; }
        
        /// <summary>
        /// Named by a partial namespace path, which resolves through the enclosing namespaces, so
        /// Indicators is looked up under Mobile.ViewModels.Chart.Panels first.
        /// </summary>
        Indicators.Ichimoku.ICloudsOfIchimokusViewModel CloudsOfIchimokusViewModel { get; }
        IScrollToDefaultPositionViewModel ScrollToDefaultPositionViewModel { get; }
        IUIThreadChartHangingRequestsWarningsViewModel UIThreadChartHangingRequestsWarningsViewModel { get; }
        bool ShowTickVolume { get; }
    }
}
