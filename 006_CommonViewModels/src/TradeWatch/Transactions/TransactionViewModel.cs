/*
 * Presents one balance transaction for display: id text, time in the user's time zone, signed
 * amount and note. Time and amount strings are computed on each read, and change notifications are
 * raised when the deposit asset name source is invalidated, through a subscription made in the
 * constructor, or when a caller invokes InvalidateChangeBalanceDateTime. Dispose removes that
 * subscription, since the shared name source's event otherwise keeps a reference to this view
 * model.
 */
using System;
using Core.Container.Attributes;
using Common.Domain.Time;
using Common.Domain.Trade;
using Common.Domain.ValueSources;
using Common.ViewModels.Extensions;
using Common.ViewModels.Formatting;
using Common.ViewModels.NotifyPropertyChanged;
using Core.Framework.Extension.Application;

namespace Common.ViewModels.TradeWatch.Transactions
{
    public class TransactionViewModel : NotificationObject, ITransactionViewModel
    {
        private readonly IDepositAssetNameEagerValueSource _depositAssetNameEagerValueSource;
        private readonly IDevFailService _devFailService;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ITransaction _transaction;
        private readonly IObsoleteUserTimeService _userTimeService;
        /// <summary>
        /// Guards Dispose so the unsubscription happens once; a second call is reported through the
        /// dev-fail service instead.
        /// </summary>
        private bool _disposed;

        public TransactionViewModel(ITransaction transaction, IObsoleteUserTimeService userTimeService, IMoneyFormatter moneyFormatter,
                                    IDepositAssetNameEagerValueSource depositAssetNameEagerValueSource, IDevFailService devFailService)
        {
            _transaction = transaction;
            _userTimeService = userTimeService;
            _moneyFormatter = moneyFormatter;

            // Transaction and balance-change types are copied once here, while the other values
            // are read from the transaction on each access.
            TransactionType = transaction.TransactionType;
            ChangeBalanceType = transaction.ChangeBalanceType;

            _depositAssetNameEagerValueSource = depositAssetNameEagerValueSource;
            _devFailService = devFailService;
            _depositAssetNameEagerValueSource.Invalidated += OnDepositAssetNameEagerValueSourceInvalidated;
        }

        /// <summary>
        /// Prefixes the numeric id, so transaction 42 becomes "TID42".
        /// </summary>
        public string TransactionTid => $"TID{TransactionId}";

        public long TransactionId => _transaction.Id;

        /// <summary>
        /// Converted from UTC on every read with no caching, which is why raising change
        /// notifications is enough when the user's time offset changes.
        /// </summary>
        public DateTime ChangeBalanceDateTime => _userTimeService.UtcToUserTime(_transaction.TransactionTime);

        public string ChangeBalanceDateTimeString => ChangeBalanceDateTime.ConvertDateTimeToStringWithoutUtc();
        public TransactionType TransactionType { get; }

        public ChangeBalanceType ChangeBalanceType { get; }

        /// <summary>
        /// Withdrawals are shown as negative: a withdrawal with stored amount 100 yields -100,
        /// while other types keep the stored sign.
        /// </summary>
        public decimal Amount => TransactionType == TransactionType.Withdraw ? -_transaction.Amount : _transaction.Amount;

        /// <summary>
        /// Depends on the deposit asset name, so the handler below re-raises this property when
        /// that source is invalidated.
        /// </summary>
        public string AmountString => _moneyFormatter.Format(Amount, true, _depositAssetNameEagerValueSource.Value);

        public string Note => _transaction.ExternalNote;

        /// <summary>
        /// Callers must invoke this after the user's time offset changes; the view model does not
        /// watch for that itself.
        /// </summary>
        public void InvalidateChangeBalanceDateTime()
        {
            RaisePropertyChanged(nameof(ChangeBalanceDateTime));
            RaisePropertyChanged(nameof(ChangeBalanceDateTimeString));
        }

        private void OnDepositAssetNameEagerValueSourceInvalidated()
        {
            RaisePropertyChanged(nameof(AmountString));
        }

        /// <summary>
        /// A second call does not throw here; it hands a message to FailIfNeeded and returns
        /// without touching the subscription again.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
            {
                _devFailService.FailIfNeeded($"CTXM-9487 Double dispose is prohibited for {GetType().Name}");
                return;
            }

            _disposed = true;
            _depositAssetNameEagerValueSource.Invalidated -= OnDepositAssetNameEagerValueSourceInvalidated;
        }
    }

    /// <summary>
    /// Shared single instance that passes the same services to every transaction view model it
    /// creates; each created view model must be disposed by its owner.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ITransactionViewModelFactory))]
    public class TransactionViewModelFactory : ITransactionViewModelFactory
    {
        private readonly IDepositAssetNameEagerValueSource _depositAssetNameEagerValueSource;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IObsoleteUserTimeService _userTimeService;
        private readonly IDevFailService _devFailService;

        public TransactionViewModelFactory(IObsoleteUserTimeService userTimeService, IMoneyFormatter moneyFormatter,
                                  IDepositAssetNameEagerValueSource depositAssetNameEagerValueSource,
                                  IDevFailService devFailService)
        {
            _userTimeService = userTimeService;
            _moneyFormatter = moneyFormatter;
            _depositAssetNameEagerValueSource = depositAssetNameEagerValueSource;
            _devFailService = devFailService;
        }

        public ITransactionViewModel Create(ITransaction transaction)
        {
            return new TransactionViewModel(transaction, _userTimeService, _moneyFormatter, _depositAssetNameEagerValueSource, _devFailService);
        }
    }
}
