/*
 * Builds a UI-thread chart context purely from arguments: identity values, thread-safe context,
 * fit and pending-order modes, data sources, view port, symbol provider, services, mode source and
 * starting zoom and date-time transformation.
 */
using Common.Domain.TrendBars.ExtrapolationBars;
using Common.Domain.ValueSources;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.DataSource;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Chart.Context
{
    public interface IChartContextFactory
    {
        /// <summary>
        /// Takes a concrete DateTimeTransformation as the start, while the built context's property
        /// is typed by the IDateTimeTransformation interface; a symbol provider goes in and a
        /// symbol wrapper comes out.
        /// </summary>
        IChartContext CreateForUiThread(string symbolName, long? positionId, ChartSize chartSize, IThreadSafeChartContext threadSafeChartContext, ScaleToFitMode scaleToFitMode, PendingOrdersVisibilityMode pendingOrdersVisibility, IUIThreadReadOnlyDataManager uiThreadDataManager, IViewPort viewPort, IChartSymbolProvider chartSymbolProvider, IMobileUIThreadChartDataSource uiThreadChartDataSource, IDateTimeCalculationService dateTimeCalculationService, ICurrentBarUIThreadService currentBarUIThreadService, IVariableValueSource<ChartMode> chartModeVariableValueSource, IZoomParameters zoomParameters, DateTimeTransformation initialDateTimeTransformation);
    }
}
