/*
 * Makes up the bonuses tab: a loading indicator, a summary page, toolbar items and a date-sorted
 * list of bonus rows built from the transaction repository. The list maps each repository item
 * through the row factory, sorts the rows with CompareDate, and exposes them through a UI-thread
 * collection. Dispose releases the four child objects this tab created.
 */
using Common.Domain.Bonuses;
using Common.Domain.Repositories;
using Common.ViewModels.Collections;
using Common.ViewModels.Collections.Sorting;
using Common.ViewModels.Repositories;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    [Export(InstanceKind.PerDependency,
        typeof (IMainBonusesTabViewModel), typeof (BonusesTabViewModel))]
    public class BonusesTabViewModel : TabOrScreenViewModel, IMainBonusesTabViewModel
    {
        private readonly IBonusesTabViewModelToolbarItemsProvider _tabToolbarItemsProvider;

        public BonusesTabViewModel(IBonusTransactionRepository bonusTransactionRepository,
            IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
            IBonusViewModelFactory bonusViewModelFactory, IViewModelCollectionFactory viewModelCollectionFactory,
            IFactory<IBonusesPageViewModel> bonusesPageViewModelFactory,
            IFactory<IBonusesTabViewModelToolbarItemsProvider> bonusesTabViewModelToolbarItemsProvider)
        {
            // The loading indicator follows the same repository that feeds the list.
            LoadingStatusViewModel = loadingStatusViewModelFactory.Create(bonusTransactionRepository);
            BonusesPageViewModel = bonusesPageViewModelFactory.Create();
            _tabToolbarItemsProvider = bonusesTabViewModelToolbarItemsProvider.Create();

            // Each transaction is turned into a row by the factory, and the rows are ordered by
            // comparing their dates with CompareDate.
            ISortedViewModelCollection<IBonusViewModel> sortedCollection =
                viewModelCollectionFactory
                    .CreateSorted(bonusTransactionRepository.Items,
                        bonusTransaction => bonusViewModelFactory.Create(bonusTransaction),
                        new ItemsRelayComparer<IBonusViewModel>(CompareDate));

            // Wraps the sorted rows in a UI-thread collection, which is the only form of the list
            // this tab exposes.
            Items = sortedCollection.AsUIThreadCollection();
        }

        #region IMainBonusesTabViewModel Members

        public IBonusesPageViewModel BonusesPageViewModel { get; }

        public string Title
        {
            get { return MobileStrings.Bonuses; }
        }

        public string AnalyticScreenId
        {
            // A fixed identifier that does not depend on the display language.
            get { return "Bonuses"; }
        }

        public ILoadingStatusViewModel LoadingStatusViewModel { get; }

        public UIThreadCollection<IBonusViewModel> Items { get; }

        public string TabInfoMessage
        {
            // This tab never shows an info message.
            get { return null; }
        }

        public System.Collections.Generic.List<Mobile.ViewModels.TabToolbarItems.IToolbarItemViewModel> TabToolbarItemViewModelCollection => _tabToolbarItemsProvider.TabToolbarItemViewModelCollection;

        #endregion

        /// <summary>
        /// Sorts by ascending date, with undated rows placed before dated ones. For example, a null
        /// date compared with any date gives -1, and two null dates compare as equal.
        /// </summary>
        private int CompareDate(IBonusViewModel first, IBonusViewModel second)
        {
            System.DateTime? firstDate = first.Date.Value;
            System.DateTime? secondDate = second.Date.Value;

            if (firstDate == null && secondDate == null)
            {
                return 0;
            }

            if (firstDate != null && secondDate == null)
            {
                return 1;
            }

            if (firstDate == null)
            {
                return -1;
            }

            return firstDate.Value.CompareTo(secondDate.Value);
        }

        /// <summary>
        /// Releases everything this tab created in its constructor, including the wrapped item
        /// list.
        /// </summary>
        public void Dispose()
        {
            LoadingStatusViewModel.Dispose();
            Items.Dispose();

            BonusesPageViewModel.Dispose();
            _tabToolbarItemsProvider.Dispose();
        }
    }
}
