/*
 * Draws the drawing crosshair over a chart panel. Colors come from a configuration resolved for
 * the current ChartTheme and refreshed whenever the theme changes. Each draw wraps the Android
 * canvas in an AndroidPixelCanvas and passes both, with the panel context, to a
 * DrawingCrosshairRenderer. RequestRedraw lets outside callers schedule a new frame by
 * invalidating the view.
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
using Mobile.Views.Drawings;
using Mobile.Views.Drawings.DrawingCrosshair;

namespace Mobile.Droid.miriNex.Views.Chart.NewDrawings
{
    [Register("mirinex.DrawingsAnchorView")]
    public class DrawingsAnchorView : PanelSubView, IDrawingsAnchorView
    {
        private readonly IColorConfigurationProvider _colorConfigurationProvider;
        /// <summary>
        /// Text bounds cache handed to every AndroidPixelCanvas created in DrawOnCanvas, so
        /// measurements persist across frames.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _maxTextBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();
        private readonly DrawingCrosshairRenderer _drawingCrosshairRenderer;
        private IChartColorConfiguration _chartColorConfiguration;

        #region Constructors

        public DrawingsAnchorView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _colorConfigurationProvider = Resolver.Instance.Resolve<IColorConfigurationProvider>();
            // At construction ChartTheme still holds its default value; the setter replaces this
            // configuration once a theme is assigned.
            _chartColorConfiguration = _colorConfigurationProvider.GetConfiguration(ChartTheme);
            _drawingCrosshairRenderer = new DrawingCrosshairRenderer(DroidChartDimensions.Instance);
        }

        #endregion

        #region Public Properties

        private Theme _chartTheme;

        [UsedImplicitly]
        public Theme ChartTheme
        {
            get => _chartTheme;
            set
            {
                _chartTheme = value;
                _chartColorConfiguration = _colorConfigurationProvider.GetConfiguration(ChartTheme);
                Invalidate();
            }
        }

        #endregion

        #region Public Methods

        public void RequestRedraw()
        {
            Invalidate();
        }

        #endregion

        #region Overrides

        protected override bool DrawInFlingMode => true;

        /// <summary>
        /// Always allowed, so the view model check inside DrawOnCanvas is the only guard.
        /// </summary>
        protected override bool IsDrawAllowed => true;

        protected override void DrawOnCanvas(Canvas canvas)
        {
            if (PanelViewModel is null)
                return;
            
            // The two nulls fill the positions where DrawingsView passes its selected drawing and
            // shape; this view has no selection.
            var drawingRenderingArgs = new DrawingsRendererArgs( PanelViewModel.PanelContext,
                                                                 _chartColorConfiguration,
                                                                 new AndroidPixelCanvas(canvas, _maxTextBoundsCache),
                                                                 canvas,
                                                                 null,
                                                                 null);

            // Args are rebuilt on every draw and passed by ref, so changes the renderer makes do
            // not carry to the next frame.
            _drawingCrosshairRenderer.Render(ref drawingRenderingArgs);
        }
        #endregion
    }
}
