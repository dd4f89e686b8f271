/*
 * Turns the drawing repository into four UI-thread collections of drawing view models, one per
 * drawing type, for one chart panel. Items flow through two filter layers. The repository items
 * are first narrowed to drawings of the panel's symbol on a full-screen chart, and that result
 * then feeds four per-type filtered collections. Each per-type collection is mapped to view models
 * through the chart drawing view model factory and wrapped for the UI thread. Dispose releases
 * both the filtered collections and the UI collections.
 */
using Common.Domain.Repositories.Collections.Filtering;
using Common.ViewModels.Collections;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IMainThreadDrawingViewModelCollection))]
    public class MainThreadDrawingViewModelCollection : IMainThreadDrawingViewModelCollection
    {
        private readonly IPanelContext _panelContext;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;
        private readonly IChartDrawingViewModelFactory _viewModelFactory;

        private readonly IFilteredRepositoryItemsCollection<IMainThreadDrawing>
            _equidistantPriceChannels;

        private readonly IFilteredRepositoryItemsCollection<IMainThreadDrawing>
            _horizontalLines;

        private readonly IFilteredRepositoryItemsCollection<IMainThreadDrawing>
            _rectangles;

        private readonly IFilteredRepositoryItemsCollection<IMainThreadDrawing>
            _symbolDrawings;

        private readonly IFilteredRepositoryItemsCollection<IMainThreadDrawing>
            _verticalLines;

        public MainThreadDrawingViewModelCollection(
            IPanelContext panelContext,
            IMainThreadDrawingRepository drawingRepository,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFactory<IPanelContext, ISizeProvider, IChartDrawingViewModelFactory> viewModelFactoryFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            ISizeProvider sizeProvider)
        {
            _panelContext = panelContext;
            _viewModelCollectionFactory = viewModelCollectionFactory;

            // The view model factory must exist before any CreateUIThreadCollection call below,
            // since that method passes its Create as the item mapper.
            _viewModelFactory = viewModelFactoryFactory.Create(_panelContext, sizeProvider);

            // Created first because the four per-type collections below use _symbolDrawings as
            // their source, not the repository.
            var symbolFilter = new RepositoryItemsRelayFilter<IMainThreadDrawing>(FilterDrawing);
            _symbolDrawings = filteredRepositoryItemsCollectionFactory.Create(
                drawingRepository.Items, symbolFilter);

            var verticalLinesFilter = new DrawingFilter(DrawingType.VerticalLine);

            _verticalLines = filteredRepositoryItemsCollectionFactory.Create(_symbolDrawings, verticalLinesFilter);
            VerticalLines = CreateUIThreadCollection(_verticalLines);

            var horizontalLinesFilter = new DrawingFilter(DrawingType.HorizontalLine);
            _horizontalLines = filteredRepositoryItemsCollectionFactory.Create(_symbolDrawings, horizontalLinesFilter);
            HorizontalLines = CreateUIThreadCollection(_horizontalLines);

            var equidistantPriceChannelsFilter = new DrawingFilter(DrawingType.EquidistantPriceChannel);
            _equidistantPriceChannels =
                filteredRepositoryItemsCollectionFactory.Create(_symbolDrawings, equidistantPriceChannelsFilter);
            EquidistantPriceChannels = CreateUIThreadCollection(_equidistantPriceChannels);

            var rectangleFilter = new DrawingFilter(DrawingType.Rectangle);
            _rectangles = filteredRepositoryItemsCollectionFactory.Create(_symbolDrawings, rectangleFilter);
            Rectangles = CreateUIThreadCollection(_rectangles);
        }

        public UIThreadCollection<IChartDrawingViewModel> VerticalLines { get; }
        public UIThreadCollection<IChartDrawingViewModel> HorizontalLines { get; }
        public UIThreadCollection<IChartDrawingViewModel> EquidistantPriceChannels { get; }
        public UIThreadCollection<IChartDrawingViewModel> Rectangles { get; }

        private UIThreadCollection<IChartDrawingViewModel>
            CreateUIThreadCollection(IFilteredRepositoryItemsCollection<IMainThreadDrawing> drawings)
        {
            // Each drawing that enters the filtered collection is mapped to a view model by the
            // factory's Create, which throws NotSupportedException for kinds it does not handle.
            // The four type filters here pass only kinds that the factory covers.
            return _viewModelCollectionFactory.Create(drawings, _viewModelFactory.Create)
                .AsUIThreadCollection();
        }

        /// <summary>
        /// Reads the symbol name and chart size from the chart context on each call. When the chart
        /// is not full screen, every drawing is rejected, so all four collections stay empty.
        /// Example: a matching symbol with a ChartSize other than FullScreen gives false.
        /// </summary>
        private bool FilterDrawing(IMainThreadDrawing drawing)
        {
            return drawing.SymbolName == _panelContext.ChartContext.SymbolName &&
                   _panelContext.ChartContext.ChartSize == ChartSize.FullScreen;
        }

        public void Dispose()
        {
            // Disposes the five filtered collections first, then the four UI collections built on
            // them.
            _symbolDrawings.Dispose();
            _verticalLines.Dispose();
            _horizontalLines.Dispose();
            _equidistantPriceChannels.Dispose();
            _rectangles.Dispose();

            VerticalLines.Dispose();
            HorizontalLines.Dispose();
            EquidistantPriceChannels.Dispose();
            Rectangles.Dispose();
        }
    }
}
