/*
 * Singleton factory that keeps the shared collection, persistence and view-model factories and
 * builds a new ChartFramePeriodSheetViewModel for each chart context passed to Create.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Chart;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Single instance, so every sheet it builds receives the same services and factories.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IChartFramePeriodSheetViewModelFactory))]
    public sealed class ChartFramePeriodSheetViewModelFactory : IChartFramePeriodSheetViewModelFactory
    {
        /// <summary>
        /// The services and factories stored here are passed unchanged to each new sheet.
        /// </summary>
        private readonly IChartFramePeriodItemComparer _chartFramePeriodItemComparer;
        private readonly IFavoriteChartFramePeriodPersistenceService _favoriteChartFramePeriodPersistenceService;
        private readonly IFavoriteChartFramePeriodViewModelFactory _favoriteChartFramePeriodViewModelFactory;
        /// <summary>
        /// Builds the footer entry from the colors view model and the chart context.
        /// </summary>
        private readonly IFactory<Colors.IMainThreadChartColorsViewModel, IThreadSafeChartContext, IChartFramePeriodFooterViewModel> _chartFramePeriodFooterViewModelFactory;
        private readonly Common.Domain.Repositories.Collections.Joint.IJointRepositoryItemsCollectionFactory _jointRepositoryItemsCollectionFactory;
        /// <summary>
        /// Each sheet uses this to create its own full-screen colors view model.
        /// </summary>
        private readonly IFactory<ChartSize, IThreadSafeChartContext, Colors.IMainThreadChartColorsViewModel> _mainThreadChartColorsViewModelFactory;
        private readonly Common.ViewModels.Collections.IViewModelCollectionFactory _viewModelCollectionFactory;

        public ChartFramePeriodSheetViewModelFactory(
            Common.ViewModels.Collections.IViewModelCollectionFactory viewModelCollectionFactory,
            IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
            Common.Domain.Repositories.Collections.Joint.IJointRepositoryItemsCollectionFactory jointRepositoryItemsCollectionFactory,
            IFavoriteChartFramePeriodViewModelFactory favoriteChartFramePeriodViewModelFactory,
            IFactory<Colors.IMainThreadChartColorsViewModel, IThreadSafeChartContext, IChartFramePeriodFooterViewModel> chartFramePeriodFooterViewModelFactory,
            IFactory<ChartSize, IThreadSafeChartContext, Colors.IMainThreadChartColorsViewModel> mainThreadChartColorsViewModelFactory,
            IChartFramePeriodItemComparer chartFramePeriodItemComparer)
        {
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _favoriteChartFramePeriodPersistenceService = favoriteChartFramePeriodPersistenceService;
            _jointRepositoryItemsCollectionFactory = jointRepositoryItemsCollectionFactory;
            _favoriteChartFramePeriodViewModelFactory = favoriteChartFramePeriodViewModelFactory;
            _chartFramePeriodFooterViewModelFactory = chartFramePeriodFooterViewModelFactory;
            _mainThreadChartColorsViewModelFactory = mainThreadChartColorsViewModelFactory;
            _chartFramePeriodItemComparer = chartFramePeriodItemComparer;
        }

        /// <summary>
        /// Each call returns a new sheet that builds its own collection and colors view model. The
        /// factory keeps no reference to it, so the caller is responsible for disposing it.
        /// </summary>
        public IChartFramePeriodSheetViewModel Create(IThreadSafeChartContext threadSafeChartContext)
        {
            // The arguments follow the constructor's parameter order, and the chart context is the
            // only value that changes between calls.
            return new ChartFramePeriodSheetViewModel(
                _viewModelCollectionFactory,
                _favoriteChartFramePeriodPersistenceService,
                _jointRepositoryItemsCollectionFactory,
                _favoriteChartFramePeriodViewModelFactory,
                _chartFramePeriodFooterViewModelFactory,
                _mainThreadChartColorsViewModelFactory,
                threadSafeChartContext,
                _chartFramePeriodItemComparer);
        }
    }
}
