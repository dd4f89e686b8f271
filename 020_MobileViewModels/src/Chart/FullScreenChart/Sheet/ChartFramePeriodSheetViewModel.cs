/*
 * Builds the period sheet's list from the favorite periods plus one footer entry. The favorites
 * and a single placeholder object are joined into one source. Each item is mapped to a view model
 * and sorted with the period comparer, which puts the footer last. The sorted list is exposed as a
 * UI-thread collection. The selected item starts as the first favorite marked selected.
 */
using Common.Domain.ChartFrames;
using Common.Domain.Repositories.Collections;
using Common.ViewModels.Collections;
using Common.ViewModels.Collections.Sorting;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Threading;
using System.Linq;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public sealed class ChartFramePeriodSheetViewModel : Base.ViewModel, IChartFramePeriodSheetViewModel
    {
        /// <summary>
        /// Holds the selected item and is disposed together with the view model.
        /// </summary>
        private readonly IMobileThreadSafeField<IViewModelWithRaisePropertyChanged> _selectedItemViewModelField;

        public ChartFramePeriodSheetViewModel(
            IViewModelCollectionFactory viewModelCollectionFactory,
            Mobile.Domain.Chart.IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
            Common.Domain.Repositories.Collections.Joint.IJointRepositoryItemsCollectionFactory jointRepositoryItemsCollectionFactory,
            IFavoriteChartFramePeriodViewModelFactory favoriteChartFramePeriodViewModelFactory,
            IFactory<Colors.IMainThreadChartColorsViewModel, IThreadSafeChartContext, IChartFramePeriodFooterViewModel> chartFramePeriodFooterViewModelFactory,
            IFactory<ChartSize, IThreadSafeChartContext,
            Colors.IMainThreadChartColorsViewModel> mainThreadChartColorsViewModelFactory,
            IThreadSafeChartContext threadSafeChartContext,
            IChartFramePeriodItemComparer chartFramePeriodItemComparer)
        {
            // Created before the collection because the item factory passes it to every item; this
            // view model disposes it.
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModelFactory.Create(ChartSize.FullScreen, threadSafeChartContext);

            // The bare object in the one-item collection is a placeholder that the view model
            // factory turns into the footer.
            var jointCollection = jointRepositoryItemsCollectionFactory.Create<object>(new IRepositoryItems<object>[]
            {
                favoriteChartFramePeriodPersistenceService.Items,
                new RepositoryItemsCollection<object>(new object[] { new object() }, Core.Framework.Extension.Threading.ThreadKind.Main) // footer view model
            });

            ISortedViewModelCollection<IChartFramePeriodViewModelBase> sortedCollection = viewModelCollectionFactory.CreateSorted(
                sourceCollection: jointCollection,
                viewModelFactory: item =>
                {
                    // Favorite periods become favorite view models; any other item, here only the
                    // placeholder, becomes the footer.
                    if (item is ChartFramePeriod favoriteChartFramePeriod)
                    {
                        return favoriteChartFramePeriodViewModelFactory.Create(favoriteChartFramePeriod, MainThreadChartColorsViewModel, threadSafeChartContext);
                    }

                    return chartFramePeriodFooterViewModelFactory.Create(MainThreadChartColorsViewModel, threadSafeChartContext);
                },
                comparer: chartFramePeriodItemComparer
            );

            // Evaluated once at construction: the first favorite with IsSelected set, or null if
            // none is selected.
            _selectedItemViewModelField = MobileThreadSafeFields.CreateMutable<IViewModelWithRaisePropertyChanged>(
                this,
                sortedCollection.OfType<IFavoriteChartFramePeriodViewModel>().FirstOrDefault(i => i.IsSelected));

            Items = sortedCollection.AsUIThreadCollection();
        }

        public UIThreadCollection<IChartFramePeriodViewModelBase> Items { get; }
        public Colors.IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public IViewModelWithRaisePropertyChanged SelectedItem
        {
            get => _selectedItemViewModelField.Get();
            set => _selectedItemViewModelField.Set(value);
        }

        /// <summary>
        /// Disposes the items, the shared colors view model and the selection field.
        /// </summary>
        public void Dispose()
        {
            Items.Dispose();
            MainThreadChartColorsViewModel.Dispose();
            _selectedItemViewModelField.Dispose();
        }
    }
}
