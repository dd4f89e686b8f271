/*
 * Backs the partner Transactions tab by chaining three layers over the lazy transaction
 * repository. A filtered collection keeps only partner transactions. A view-model collection maps
 * each kept transaction through the transaction view-model factory. A UI-thread wrapper over that
 * collection is what the Transactions property exposes. A loading-status view model tracks the
 * same repository, and the tab has no toolbar items and no info message.
 */
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trade;
using Common.Domain.Transactions;
using Common.ViewModels.Collections;
using Common.ViewModels.Threading;
using Common.ViewModels.TradeWatch.Transactions;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions.Filter;
using Mobile.ViewModels.TabToolbarItems;
using System.Collections.Generic;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions
{
    using LocalizedStrings = Mobile.LocalizedStrings.MobileStrings;

    [Export(InstanceKind.PerDependency, typeof(IPartnerTransactionCollectionViewModel))]
    public class PartnerTransactionCollectionViewModel : TabOrScreenViewModel, IPartnerTransactionCollectionViewModel
    {
        private readonly IFilteredRepositoryItemsCollection<ITransaction> _filteredTransactions;
        private readonly UIThreadCollection<ITransactionViewModel> _transactionUIThreadCollection;

        public PartnerTransactionCollectionViewModel(ILazyTransactionRepository lazyTransactionRepository,
            IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFactory<IPartnerTransactionFilter> filterFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            ITransactionViewModelFactory transactionViewModelFactory)
        {
            // An empty list, so this tab contributes no toolbar items.
            TabToolbarItemViewModelCollection = new List<IToolbarItemViewModel>();

            // The repository itself serves as the loading-status provider, so the status follows
            // the same source the transactions come from.
            LoadingStatusViewModel = loadingStatusViewModelFactory.Create(lazyTransactionRepository);

            // The filter comes from a factory, so each instance of this view model gets its own
            // filter.
            var filter = filterFactory.Create();
            _filteredTransactions =
                filteredRepositoryItemsCollectionFactory.Create<ITransaction>(lazyTransactionRepository.Transactions,
                    filter);
            // Each transaction that passes the filter is turned into a view model by
            // transactionViewModelFactory.Create.
            var transactionViewModelCollection = viewModelCollectionFactory
                .Create<ITransaction, ITransactionViewModel>(
                    _filteredTransactions,
                    transactionViewModelFactory.Create);
            _transactionUIThreadCollection = transactionViewModelCollection.AsUIThreadCollection();
        }

        public ILoadingStatusViewModel LoadingStatusViewModel { get; }

        public IEnumerable<ITransactionViewModel> Transactions => _transactionUIThreadCollection;

        /// <summary>
        /// The class name serves as the analytic screen id.
        /// </summary>
        public string AnalyticScreenId => nameof(PartnerTransactionCollectionViewModel);

        public string Title => LocalizedStrings.Transactions;

        public string TabInfoMessage => null;

        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }

        /// <summary>
        /// Disposes the loading status, the filtered source and the UI-thread wrapper; the
        /// intermediate view-model collection is not kept in a field and is reached only through
        /// the wrapper.
        /// </summary>
        public void Dispose()
        {
            LoadingStatusViewModel.Dispose();
            _filteredTransactions.Dispose();
            _transactionUIThreadCollection.Dispose();
        }
    }
}
