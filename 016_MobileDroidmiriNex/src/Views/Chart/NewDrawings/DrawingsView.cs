/*
 * Renders the user's chart drawings for a panel, dispatching each model to the beam renderer or
 * the Fibonacci retracement renderer. Both renderers and the color configuration provider are
 * resolved in the constructor; the configuration is re-resolved when ChartTheme changes. Callers
 * supply the model collection, set or clear the selection and request redraws. Each draw builds
 * one shared argument object carrying the panel context, colors, canvases and current selection.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Core.Framework.Extension.Application;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.CanvasImplementation;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.NewDrawings;
using Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci;
using Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;
using Mobile.Views.Drawings;

namespace Mobile.Droid.miriNex.Views.Chart.NewDrawings
{
    [Register("mirinex.DrawingsView")]
    public class DrawingsView : PanelSubView, IDrawingsView
    {
        private readonly IColorConfigurationProvider _colorConfigurationProvider;
        private readonly Dictionary<StringPaintKeyKey, Rect> _maxTextBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();
        private readonly IBeamRenderer _beamRenderer;
        private readonly IFibonacciRetracementRenderer _fibonacciRetracementRenderer;
        private IChartColorConfiguration _chartColorConfiguration;

        #region Constructors

        public DrawingsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _colorConfigurationProvider = Resolver.Instance.Resolve<IColorConfigurationProvider>();
            // Resolved for the default theme value at construction; replaced when ChartTheme is
            // assigned.
            _chartColorConfiguration = _colorConfigurationProvider.GetConfiguration(ChartTheme);

            _beamRenderer = Resolver.Instance.Resolve<IBeamRenderer>();
            _fibonacciRetracementRenderer = Resolver.Instance.Resolve<IFibonacciRetracementRenderer>();
        }

        #endregion
        #region IDrawingsView Implementations

        private Theme _chartTheme;

        [UsedImplicitly]
        public Theme ChartTheme
        {
            get => _chartTheme;
            set
            {
                _chartTheme = value;
                _chartColorConfiguration = _colorConfigurationProvider.GetConfiguration(ChartTheme);
                RequestRedraw();
            }
        }

        /// <summary>
        /// Assigning this does not redraw, so callers must call RequestRedraw after replacing the
        /// collection.
        /// </summary>
        public IEnumerable<IRenderingModel> DrawingModelsCollection { get; set; }

        public IRenderingModel SelectedDrawing { get; private set; }

        public IShape SelectedShape { get; private set; }

        #endregion
        #region Public Methods

        /// <summary>
        /// Drawing and shape are set together and passed into the render args, where renderers
        /// receive them as the current selection.
        /// </summary>
        public void SelectDrawing(IRenderingModel selectedDrawing, IShape selectedShape)
        {
            SelectedDrawing = selectedDrawing;
            SelectedShape = selectedShape;

            RequestRedraw();
        }

        public void ClearSelection()
        {
            SelectedDrawing = null;
            SelectedShape = null;

            RequestRedraw();
        }

        public void RequestRedraw()
        {
            Invalidate();
        }

        #endregion

        #region Overrides

        protected override bool DrawInFlingMode => true;

        protected override bool IsDrawAllowed => true;

        protected override void DrawOnCanvas(Canvas canvas)
        {
            // With no collection yet nothing is drawn; an empty collection also draws nothing.
            if (PanelViewModel is null || DrawingModelsCollection is null)
                return;

            // One args value serves every model in this draw. It is passed by ref to each renderer
            // in turn, so any change a renderer makes carries to the next model.
            var drawingRenderingArgs = new DrawingsRendererArgs(PanelViewModel.PanelContext,
                                                                _chartColorConfiguration,
                                                                new AndroidPixelCanvas(canvas, _maxTextBoundsCache),
                                                                canvas,
                                                                SelectedDrawing,
                                                                SelectedShape);

            foreach (var drawingVm in DrawingModelsCollection)
            {
                // Models are matched by interface in case order. Other model types are skipped,
                // and a model implementing both interfaces goes only to the beam renderer.
                switch (drawingVm)
                {
                    case IBeamRenderingModel drawingModel:
                        _beamRenderer.Render(drawingModel, ref drawingRenderingArgs);
                        break;
                    case IFibonacciRetracementRenderingModel drawingModel:
                        _fibonacciRetracementRenderer.Render(drawingModel, ref drawingRenderingArgs);
                        break;
                }
            }
        }

        #endregion
    }
}
