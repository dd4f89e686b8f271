/*
 * Transactions tab. It mirrors the lazily loaded transaction repository as a date-sorted
 * collection of row view models and exposes it as a UI-thread collection. It also keeps deposit
 * and withdrawal totals as formatted text. The constructor wires the Changed handler before asking
 * the repository to load, then computes the totals once. Every Changed event recomputes both
 * totals over the whole collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Repositories;
using Common.Domain.Trade;
using Common.Domain.Transactions;
using Common.Domain.ValueSources;
using Common.ViewModels.Collections;
using Common.ViewModels.Collections.Sorting;
using Common.ViewModels.Formatting;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.Transactions
{
    [Export(InstanceKind.PerDependency, typeof(ITransactionsTabViewModel), typeof(TransactionsTabViewModel))]
    public class TransactionsTabViewModel : TabOrScreenViewModel, ITransactionsTabViewModel
    {
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IMoneyFormatter _moneyFormatter;

        /// <summary>
        /// Built from the repository's transactions with the factory's Create and ordered by
        /// CompareDate. It is the source for both Items and the totals.
        /// </summary>
        private readonly ISortedViewModelCollection<ITransactionViewModel> _sortedViewModelCollection;
        private readonly ITransactionsTabViewModelToolbarItemsProvider _toolbarItemsProvider;
        private string _depositText;
        private string _withdrawalText;

        public TransactionsTabViewModel(
            IMoneyFormatter moneyFormatter,
            ILazyTransactionRepository transactionRepository,
            IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
            ITransactionViewModelFactory transactionViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
            IFactory<ITransactionsTabViewModelToolbarItemsProvider> toolbarItemsProviderFactory)
        {
            _moneyFormatter = moneyFormatter;
            LoadingStatusViewModel = loadingStatusViewModelFactory.Create(transactionRepository);

            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
            _sortedViewModelCollection = viewModelCollectionFactory.CreateSorted(
                transactionRepository.Transactions,
                transactionViewModelFactory.Create,
                new ItemsRelayComparer<ITransactionViewModel>(CompareDate));

            // Subscribed before LoadTransactionsIfNeeded, so totals also follow changes that
            // happen during that call.
            _sortedViewModelCollection.Changed += OnTransactionsChanged;

            Items = _sortedViewModelCollection.AsUIThreadCollection();

            _toolbarItemsProvider =
                toolbarItemsProviderFactory.Create();

            transactionRepository.LoadTransactionsIfNeeded();

            // Gives both texts a value for whatever the collection holds now, even if no Changed
            // event ever follows.
            CalculateFields();
        }

        public string Title => MobileStrings.Transactions;

        public string AnalyticScreenId => "Transactions";

        public ILoadingStatusViewModel LoadingStatusViewModel { get; }

        public UIThreadCollection<ITransactionViewModel> Items { get; }

        public string DepositText
        {
            get => _depositText;
            set
            {
                // PropertyChanged is raised only when the text differs, so a recalculation
                // producing the same figure stays silent; WithdrawalText follows the same rule.
                if (_depositText == value)
                {
                    return;
                }

                _depositText = value;
                RaisePropertyChanged(nameof(DepositText));
            }
        }

        public string WithdrawalText
        {
            get => _withdrawalText;
            set
            {
                if (_withdrawalText == value)
                {
                    return;
                }

                _withdrawalText = value;
                RaisePropertyChanged(nameof(WithdrawalText));
            }
        }

        /// <summary>
        ///     Not used in this tab
        /// </summary>
        public string TabInfoMessage => string.Empty;

        public List<TabToolbarItems.IToolbarItemViewModel> TabToolbarItemViewModelCollection =>
            _toolbarItemsProvider.TabToolbarItemViewModelCollection;

        /// <summary>
        /// Sorts ascending by date, with rows lacking a date first. Both missing gives 0, only the
        /// second missing gives 1, and only the first missing gives -1.
        /// </summary>
        private int CompareDate(ITransactionViewModel first, ITransactionViewModel second)
        {
            DateTime? firstDate = first.Date.Value;
            DateTime? secondDate = second.Date.Value;
            if (!firstDate.HasValue && !secondDate.HasValue)
            {
                return 0;
            }

            if (firstDate.HasValue && !secondDate.HasValue)
            {
                return 1;
            }

            // Reached only when the second has a date, so here the first one alone lacks it.
            if (!firstDate.HasValue)
            {
                return -1;
            }

            return firstDate.Value.CompareTo(secondDate.Value);
        }

        private void OnTransactionsChanged()
        {
            CalculateFields();
        }

        private void CalculateFields()
        {
            decimal deposit = GetSumAmountForTransactionType(TransactionType.Deposit);
            // Withdraw amounts are already negative in each row, so negating the sum gives a
            // positive total. Rows of -100 and -50 give 150.
            decimal withdrawal = -GetSumAmountForTransactionType(TransactionType.Withdraw);

            DepositText = _moneyFormatter.FormatWithPrecision(deposit, _depositAssetDigitsEagerValueSource.Value);
            WithdrawalText = _moneyFormatter.FormatWithPrecision(withdrawal, _depositAssetDigitsEagerValueSource.Value);
        }

        /// <summary>
        /// Sums the signed Amount of every row of the given type. No matching rows yields 0.
        /// </summary>
        private decimal GetSumAmountForTransactionType(TransactionType transactionType)
        {
            return _sortedViewModelCollection
                .Where(transaction => transaction.Type == transactionType)
                .Sum(transaction => transaction.Amount);
        }

        public void Dispose()
        {
            // Unsubscribing first stops a late Changed event from recomputing totals while the
            // rest is being disposed.
            _sortedViewModelCollection.Changed -= OnTransactionsChanged;

            LoadingStatusViewModel.Dispose();
            Items.Dispose();
            _toolbarItemsProvider.Dispose();
        }
    }
}
