/*
 * Bundles everything a trend-bar drawer needs for one pass: the viewport, zoom sizes, read-only
 * data, the time and price transformations, the fling flag, the canvas, and the calculator that
 * turns an index into an x pixel. Drawers receive it by ref, so the struct is not copied on each
 * call. Its get-only properties are fixed once it is constructed.
 */
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.Views.Canvas;

namespace Mobile.Views.TrendBars
{
    public struct DrawingArgs
    {
        public DrawingArgs(IViewPort viewPort,
            IZoomParameters zoomParameters,
            IUIThreadReadOnlyDataManager uiThreadDataManager,
            IDateTimeTransformation dateTimeTransformation,
            IYTransformation yTransformation,
            bool isInFlingMode,
            IPixelCanvas canvas,
            IDateTimeTransformationCalculator dateTimeTransformationCalculator)
        {
            ViewPort = viewPort;
            ZoomParameters = zoomParameters;
            UIThreadDataManager = uiThreadDataManager;
            DateTimeTransformation = dateTimeTransformation;
            YTransformation = yTransformation;
            IsInFlingMode = isInFlingMode;
            Canvas = canvas;
            DateTimeTransformationCalculator = dateTimeTransformationCalculator;
        }

        public IViewPort ViewPort { get; }
        public IZoomParameters ZoomParameters { get; }
        public IUIThreadReadOnlyDataManager UIThreadDataManager { get; }
        public IDateTimeTransformation DateTimeTransformation { get; }
        public IYTransformation YTransformation { get; }
        /// <summary>
        /// CandlesDrawer skips wicks while this is true.
        /// </summary>
        public bool IsInFlingMode { get; }
        public IPixelCanvas Canvas { get; }
        /// <summary>
        /// Used together with DateTimeTransformation to turn a record index into its x pixel.
        /// </summary>
        public IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; }
    }
}
