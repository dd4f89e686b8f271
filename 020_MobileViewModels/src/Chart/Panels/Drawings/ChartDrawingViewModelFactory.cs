/*
 * Builds the view model for a drawing by matching its runtime interface: horizontal line, vertical
 * line, equidistant price channel or rectangle. The factory is created with a panel context and
 * size provider. It passes every view model it builds the same selected-drawing service and line
 * parameters factory it was given. Any other drawing kind is rejected with NotSupportedException.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.VerticalLine;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Drawings.EquidistantPriceChannel;
using Mobile.ViewModels.Chart.Panels.Drawings.HorizontalLine;
using Mobile.ViewModels.Chart.Panels.Drawings.Rectangle;
using Mobile.ViewModels.Chart.Panels.Drawings.Shapes;
using Mobile.ViewModels.Chart.Panels.Drawings.VerticalLine;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IChartDrawingViewModelFactory))]
    public class ChartDrawingViewModelFactory : IChartDrawingViewModelFactory
    {
        private readonly IFactory<ISizeProvider, IBoundaryProvider> _boundaryProviderFactory;
        private readonly IChartContext _chartContext;
        private readonly IOldLineParametersFactory _lineParametersFactory;
        private readonly IPanelContext _panelContext;
        private readonly IFactory<IPoint, IPointViewModel> _pointViewModelFactory;
        private readonly ISelectedDrawingMainThreadService _selectedDrawingMainThreadService;
        private readonly IShapeViewModelFactory _shapeViewModelFactory;
        private readonly ISizeProvider _sizeProvider;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public ChartDrawingViewModelFactory(
            IPanelContext panelContext,
            ISizeProvider sizeProvider,
            IFactory<IPoint, IPointViewModel> pointViewModelFactory,
            IFactory<ISizeProvider, IBoundaryProvider> boundaryProviderFactory,
            IShapeViewModelFactory shapeViewModelFactory,
            ISelectedDrawingMainThreadService selectedDrawingMainThreadService,
            IUIThreadDispatcher uiThreadDispatcher,
            IOldLineParametersFactory lineParametersFactory)
        {
            _panelContext = panelContext;
            _sizeProvider = sizeProvider;
            _pointViewModelFactory = pointViewModelFactory;
            _boundaryProviderFactory = boundaryProviderFactory;
            _shapeViewModelFactory = shapeViewModelFactory;
            _selectedDrawingMainThreadService = selectedDrawingMainThreadService;
            _uiThreadDispatcher = uiThreadDispatcher;
            _lineParametersFactory = lineParametersFactory;
            // The chart context is read once from the panel context here. Vertical lines and
            // rectangles receive this cached value, while horizontal lines and channels get the
            // whole panel context.
            _chartContext = _panelContext.ChartContext;
        }

        public IChartDrawingViewModel Create(IMainThreadDrawing drawing)
        {
            // Cases are tried in order and the first matching interface wins, so a drawing that
            // implements more than one of these interfaces gets the view model of the earliest
            // case.
            switch (drawing)
            {
                case IHorizontalLine horizontalLine:
                    return new ChartHorizontalLineViewModel(
                        horizontalLine, _panelContext, _selectedDrawingMainThreadService, _lineParametersFactory);

                case IVerticalLine verticalLine:
                    return new ChartVerticalLineViewModel(
                        verticalLine, _chartContext, _selectedDrawingMainThreadService, _lineParametersFactory);

                case IEquidistantPriceChannel equidistantPriceChannel:
                    // The channel is the only kind that needs the size provider, the point and
                    // boundary provider factories, the shape factory and the UI thread dispatcher.
                    return new ChartEquidistantPriceChannelViewModel(
                        _sizeProvider, equidistantPriceChannel, _panelContext,
                        _pointViewModelFactory, _boundaryProviderFactory, _shapeViewModelFactory,
                        _selectedDrawingMainThreadService, _uiThreadDispatcher, _lineParametersFactory);

                case IRectangle rectangle:
                    return new ChartRectangleViewModel(
                        rectangle, _chartContext, _selectedDrawingMainThreadService, _lineParametersFactory);

                default:
                    // A null drawing matches no type pattern and reaches this branch, where
                    // GetType throws NullReferenceException instead of NotSupportedException.
                    throw new NotSupportedException(drawing.GetType().Name + " is not supported");
            }
        }
    }
}
