/*
 * Bundles what one rendering pass needs: panel context, colours, pixel canvas, native canvas and
 * the current selection. The drawing renderers here take this struct by ref, so one instance
 * travels down the call chain without a copy at each call.
 */
using Mobile.ViewModels.Chart.NewDrawings;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;
using Mobile.Views.Canvas;
using Mobile.ViewModels.Geometry;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.Views.Drawings
{
    public struct DrawingsRendererArgs
    {
        public DrawingsRendererArgs(
            IPanelContext panelContext,
            IChartColorConfiguration chartColorConfiguration,
            IPixelCanvas pixelCanvas,
            object nativeCanvas,
            IRenderingModel? selectedRenderingModel,
            IShape? selectedShape)
        {
            PixelCanvas = pixelCanvas;
            NativeCanvas = nativeCanvas;
            PanelContext = panelContext;
            SelectedRenderingModel = selectedRenderingModel;
            SelectedShape = selectedShape;
            ChartColorConfiguration = chartColorConfiguration;
        }

        public IPanelContext PanelContext { get; }
        public IChartColorConfiguration ChartColorConfiguration { get; }
        public IPixelCanvas PixelCanvas { get; }
        public object NativeCanvas { get; }
        /// <summary>
        /// Renderers compare this by reference with their own model to decide whether it is
        /// selected. Null means nothing is selected, so that check fails for any non-null model.
        /// </summary>
        public IRenderingModel? SelectedRenderingModel { get; }
        public IShape? SelectedShape { get; }
    }
}
