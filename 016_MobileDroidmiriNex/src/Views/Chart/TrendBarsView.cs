/*
 * Panel sub-view that draws trend bars through a drawer chosen by plot type, theme and chart
 * period. Setting any of those three rebuilds the drawer from a freshly resolved
 * ITrendBarDrawerFactory and invalidates the view; zoom changes only invalidate. On draw it
 * collects the viewport, transformations and data manager from the panel view model into
 * DrawingArgs. It then passes them to the current drawer together with a canvas wrapper that
 * shares a text-bounds cache. A drawing meter records each requested, started and finished draw,
 * and one log entry is written after the first draw when test tools are shown.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Common.Domain.ChartFrames;
using Common.Domain.Performance;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;
using Mobile.Domain.Chart;
using Mobile.Droid.miriNex.CanvasImplementation;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Services.Performance;
using Mobile.Views.Canvas;
using Mobile.Views.DrawingMeters;
using Mobile.Views.TrendBars;
using Color = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Views.Chart
{
    [Register("ctrader.TrendBarsView")]
    public class TrendBarsView : PanelSubView
    {
        // ReSharper disable once IdentifierTypo
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TrendBarsView));

        private readonly CanvasDrawingMeter _canvasDrawingMeter = new CanvasDrawingMeter();
        /// <summary>
        /// Owned by the view and handed to every AndroidPixelCanvas, so its entries persist between
        /// frames.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _maxTextBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();

        private ChartFramePeriod _chartFramePeriod;
        private ITrendBarsDrawer _currentTrendBarsDrawer;
        /// <summary>
        /// Set after the first logged draw, so the message is written at most once per view
        /// instance.
        /// </summary>
        private bool _drawingLogged;
        private ChartPlotType _plotType;
        private Theme _theme;
        private IZoomParameters _zoomParameters;

        public TrendBarsView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected override bool DrawInFlingMode { get; } = true;

        /// <summary>
        /// Drawing counts as allowed only with a viewport, a UI-thread data manager and at least
        /// one record.
        /// </summary>
        protected override bool IsDrawAllowed =>
            PanelViewModel?.ChartContext.ViewPort != null &&
            PanelViewModel.ChartContext.UIThreadDataManager != null &&
            PanelViewModel.ChartContext.UIThreadDataManager.RecordCount > 0;

        public IZoomParameters ZoomParameters
        {
            get => _zoomParameters;
            set
            {
                _zoomParameters = value;
                Invalidate();
            }
        }

        public ChartPlotType PlotType
        {
            get => _plotType;
            set
            {
                _plotType = value;
                RecreateDrawer();
                Invalidate();
            }
        }

        public Theme Theme
        {
            get => _theme;
            [UsedImplicitly]
            set
            {
                _theme = value;
                RecreateDrawer();
                Invalidate();
            }
        }

        public ChartFramePeriod ChartFramePeriod
        {
            get => _chartFramePeriod;
            [UsedImplicitly]
            set
            {
                _chartFramePeriod = value;
                RecreateDrawer();
                Invalidate();
            }
        }

        /// <summary>
        /// While ChartFramePeriod is null the drawer is left unchanged, so a PlotType or Theme set
        /// first takes effect only once a period arrives, because all three are read at creation
        /// time.
        /// </summary>
        private void RecreateDrawer()
        {
            var factory = Resolver.Instance.Resolve<ITrendBarDrawerFactory>();
            if (ChartFramePeriod != null)
                _currentTrendBarsDrawer = factory.Create(PlotType, Theme, ChartFramePeriod);
        }

        private void LogDrawingIfNeeded()
        {
            // Skips once logged, or when the build configuration hides test tools.
            if (_drawingLogged || !((IShowDevelopmentFeatures)MobileBuildConfiguration.Instance).ShowTestTools)
                return;

            _logger.Info("TrendBars are drawn");
            _drawingLogged = true;
        }

        /// <summary>
        /// Every invalidation, including those from the property setters, counts as a draw request
        /// for the meter.
        /// </summary>
        public override void Invalidate()
        {
            base.Invalidate();
            _canvasDrawingMeter.DrawRequested();
        }

        protected override void DrawOnCanvas(Canvas canvas)
        {
            using (SystemTrace.Measure())
            {
                _canvasDrawingMeter.DrawStarted();

                // Without a panel model or zoom parameters, nothing is drawn and no log entry is
                // written.
                if (PanelViewModel == null || ZoomParameters == null)
                    return;

                var viewport = PanelViewModel.ChartContext.ViewPort;
                var yTransformation = PanelViewModel.PanelContext.YTransformation;
                var dataManager = PanelViewModel.ChartContext.UIThreadDataManager;
                var dateTimeTransformation = PanelViewModel.ChartContext.DateTimeTransformation;
                var trendBarsDrawer = _currentTrendBarsDrawer;
                var pixelCanvas = new AndroidPixelCanvas(canvas, _maxTextBoundsCache);
                // Gathers every input the drawer needs, including the current fling state and the
                // date-time transformation calculator.
                var drawingArgs = new DrawingArgs(viewport, ZoomParameters, dataManager, dateTimeTransformation, yTransformation, IsInFlingMode, pixelCanvas, PanelViewModel.PanelContext.ChartContext.DateTimeTransformationCalculator);

                // The drawer is null until a chart period has been set; the call is then skipped,
                // but the meter still records the finish.
                trendBarsDrawer?.Draw(ref drawingArgs);

                _canvasDrawingMeter.DrawFinished(pixelCanvas);
                LogDrawingIfNeeded();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The drawer reference is dropped before base disposal, so any later draw skips the
            // drawer call.
            _currentTrendBarsDrawer = null;
            base.Dispose(disposing);
        }
    }
}
