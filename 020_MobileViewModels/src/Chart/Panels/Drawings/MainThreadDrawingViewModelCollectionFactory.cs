/*
 * Single-instance factory that holds the services shared by every panel and builds a new
 * MainThreadDrawingViewModelCollection on each Create call. Only the panel context and size
 * provider vary per call. Each panel therefore gets its own filtered collections and view model
 * factory, while all of them read the same drawing repository.
 */
using Common.Domain.Repositories.Collections.Filtering;
using Common.ViewModels.Collections;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
    [Export(InstanceKind.Single, "Chart", typeof(IMainThreadDrawingViewModelCollectionFactory))]
    public class MainThreadDrawingViewModelCollectionFactory : IMainThreadDrawingViewModelCollectionFactory
    {
        /// <summary>
        /// Injected once and passed to every collection built, so all panels take their drawings
        /// from this one repository.
        /// </summary>
        private readonly IMainThreadDrawingRepository _drawingRepository;
        private readonly IFilteredRepositoryItemsCollectionFactory _filteredRepositoryItemsCollectionFactory;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;
        private readonly IFactory<IPanelContext, ISizeProvider, IChartDrawingViewModelFactory> _viewModelFactoryFactory;

        public MainThreadDrawingViewModelCollectionFactory(
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFactory<IPanelContext, ISizeProvider, IChartDrawingViewModelFactory> viewModelFactoryFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IMainThreadDrawingRepository drawingRepository)
        {
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _viewModelFactoryFactory = viewModelFactoryFactory;
            _filteredRepositoryItemsCollectionFactory = filteredRepositoryItemsCollectionFactory;
            _drawingRepository = drawingRepository;
        }

        public IMainThreadDrawingViewModelCollection Create(
            IPanelContext panelContext,
            ISizeProvider sizeProvider)
        {
            // A new collection is returned on each call. The factory keeps no reference to it, so
            // disposing it is left to the caller.
            return new MainThreadDrawingViewModelCollection(panelContext, _drawingRepository, _viewModelCollectionFactory,
                                                            _viewModelFactoryFactory, _filteredRepositoryItemsCollectionFactory,
                                                            sizeProvider);
        }
    }
}
