/*
 * Gathers the shared state the parts of one chart read on the UI thread: symbol and optional
 * position, data manager and data source, view port, zoom and date-time transformation with its
 * calculator, mode, crosshair and drawing anchor models, colors, and a thread-safe counterpart
 * context. DateTimeTransformation and ZoomParameters are the settable members, and each has a
 * matching event whose listeners react to its change. IChartContextFactory builds it from explicit
 * arguments.
 */
using Common.Domain.TrendBars.ExtrapolationBars;
using Common.Domain.ValueSources;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Indicators;
using Mobile.Domain.Chart.Crosshair;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.DataSource;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.NewDrawings.AxisAnchors;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Chart.Context
{
    public interface IChartContext
    {
        IThreadSafeChartContext ThreadSafeChartContext { get; }
        
        /// <summary>
        /// Nullable, so a chart need not be tied to a position.
        /// </summary>
        long? PositionId { get; }
        
        PendingOrdersVisibilityMode PendingOrdersVisibility { get; }
        
        IDateTimeTransformation DateTimeTransformation { get; set; }
        
        IDateTimeCalculationService DateTimeCalculationService { get; }
        
        string SymbolName { get; }
        
        IZoomParameters ZoomParameters { get; set; }
        
        IUIThreadReadOnlyDataManager UIThreadDataManager { get; }
        
        IViewPort ViewPort { get; }
        
        FlingEffect FlingEffect { get; }
        
        ScrollState ScrollState { get; }
        
        IChartSymbolWrapper SymbolWrapper { get; }
        
        /// <summary>
        /// A variable value source rather than a plain ChartMode, so its holder can change the
        /// mode.
        /// </summary>
        IVariableValueSource<ChartMode> Mode { get; }

        IUIThreadIndicatorInstancePerChartStorage UIThreadIndicatorInstancePerChartStorage { get; }
        
        IMobileUIThreadChartDataSource UIThreadChartDataSource { get; }
        
        ScaleToFitMode ScaleToFitMode { get; }

        /// <summary>
        /// Event types are written fully qualified, as IEvent of a listener interface.
        /// </summary>
        Common.Domain.Application.Events.IEvent<IDateTimeTransformationChangedListener> DateTimeTransformationChangedEvent { get; }
        
        Common.Domain.Application.Events.IEvent<IZoomParametersChangedListener> ZoomParametersChangedEvent { get; }

        /// <summary>
        /// ChartSize.Empty gives a chart with no panel titles.
        /// </summary>
        ChartSize ChartSize { get; }
        
        ICurrentBarUIThreadService CurrentBarUIThreadService { get; }
        
        ICrosshairToolModel CrosshairToolModel { get; }
        
        IActiveDrawingAnchorsModel ActiveDrawingAnchorsModel { get; }
        
        IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; }

        /// <summary>
        /// Same colors view model type that IChartViewModel exposes.
        /// </summary>
        IChartColorsForUIThreadViewModel ColorsViewModel { get; }
    }
}
