/*
 * Shared factory that turns each ITransaction into a TransactionViewModel. It hands the same time,
 * formatting and digit services to every view model it builds.
 */
using Common.Domain.Trade;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Core.Container;
using Core.Container.Attributes;

using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Transactions
{
    [Export(InstanceKind.Single, typeof(ITransactionViewModelFactory))]
    public class TransactionViewModelFactory : ITransactionViewModelFactory
    {
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IMoneyFormatter _moneyFormatter;

        private readonly IUserOffsetTimeValueSourceFactory _userOffsetTimeValueSourceFactory;

        public TransactionViewModelFactory(
            IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory,
            IMoneyFormatter moneyFormatter,
            IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource)
        {
            _userOffsetTimeValueSourceFactory = userOffsetTimeValueSourceFactory;
            _moneyFormatter = moneyFormatter;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
        }

        /// <summary>
        /// Nothing is cached: passing the same transaction twice yields two separate view models,
        /// each with its own Date value source to dispose. This method is handed to the sorted
        /// collection as its item builder.
        /// </summary>
        public ITransactionViewModel Create(ITransaction parameter)
        {
            return new TransactionViewModel(
                parameter,
                _userOffsetTimeValueSourceFactory,
                _depositAssetDigitsEagerValueSource,
                _moneyFormatter
            );
        }
    }
}
