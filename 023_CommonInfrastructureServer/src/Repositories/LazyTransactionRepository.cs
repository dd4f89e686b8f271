/*
 * Holds deposit and withdraw transactions. They are loaded lazily from the server's account
 * history on the first LoadTransactionsIfNeeded call, then kept current from execution events. A
 * load starts only while the ready status monitor is ready; otherwise OnReady starts it later,
 * once loading has been requested. IsReady requires both monitor readiness and a finished load,
 * and both the start and the finish of a load raise ready notifications. Bonus transactions and
 * transactions whose Id is already present are excluded, both from history and from live events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Time;
using Common.Domain.Trade;
using Common.Domain.Transactions;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Repositories
{
    [Export(InstanceKind.Single, typeof(ILazyTransactionRepository))]
    public class LazyTransactionRepository : ILazyTransactionRepository, IDisposable
    {
        private readonly ITranslator<ProtoDepositWithdraw, ITransaction> _protoDepositWithdrawToTransactionTranslator;
        private readonly IReadyStatusMonitor _readyStatusMonitor;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly ITimeService _timeService;
        private readonly IRepositoryItemsCollection<ITransaction> _transactionsCollection;
        /// <summary>
        /// This flag is set when a load finishes and is cleared when the next load starts.
        /// </summary>
        private bool _areTransactionsLoaded;
        private bool _isLoading;
        /// <summary>
        /// Once set, this flag is never reset. After the first request, loads are started only by
        /// the monitor's Ready event.
        /// </summary>
        private bool _isLoadingNeeded;
        private readonly Event<IIsReadyChangedListener> _isReadyChangedEvent = new Event<IIsReadyChangedListener>();

        public LazyTransactionRepository(IServerCommunicator serverCommunicator, ITranslator<ProtoDepositWithdraw, ITransaction> protoDepositWithdrawToTransactionTranslator, ITimeService timeService, ISystemReadyMonitor systemReadyMonitor, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory, IReadyStatusMonitorFactory readyStatusMonitorFactory)
        {
            _serverCommunicator = serverCommunicator;
            _protoDepositWithdrawToTransactionTranslator = protoDepositWithdrawToTransactionTranslator;
            _timeService = timeService;
            // The repository creates this monitor and disposes it in Dispose.
            _readyStatusMonitor = readyStatusMonitorFactory.Create(systemReadyMonitor, timeService);
            _transactionsCollection = repositoryItemsCollectionFactory.Create<ITransaction>();

            _readyStatusMonitor.Ready += OnReady;
            _readyStatusMonitor.IsReadyChanged += OnMonitorIsReadyChanged;
            // Despite the handler's name, it is subscribed to IsReadyChanged and acts only when
            // the communicator reports ready.
            _serverCommunicator.IsReadyChanged += ServerCommunicatorOnAuthenticated;
            _serverCommunicator.RegisterCallback<ProtoExecutionEvent>(OnProtoExecutionEvent);
        }

        public IRepositoryItems<ITransaction> Transactions
        {
            get { return _transactionsCollection; }
        }

        public void LoadTransactionsIfNeeded()
        {
            if (_isLoadingNeeded)
            {
                // A repeat call does nothing, even if the first call was deferred because the
                // monitor was not ready.
                return;
            }

            _isLoadingNeeded = true;
            InternalLoadTransactions();
        }

        public event Action IsReadyChanged;

        public IEvent<IIsReadyChangedListener> IsReadyChangedEvent
        {
            get { return _isReadyChangedEvent; }
        }

        public event Action IsLoadingChanged;

        public bool IsReady
        {
            // This is false while a load is running, because loading start clears
            // _areTransactionsLoaded.
            get { return _readyStatusMonitor.IsReady && _areTransactionsLoaded; }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            private set
            {
                // Setting the same value again does not raise IsLoadingChanged.
                if (_isLoading == value)
                {
                    return;
                }

                _isLoading = value;
                IsLoadingChanged.Raise();
            }
        }

        private void OnMonitorIsReadyChanged()
        {
            RaiseIsReadyChanged();
        }

        private void RaiseIsReadyChanged()
        {
            IsReadyChanged.Raise();

            // Both the plain Action event and the listener-based event are notified, in that
            // order.
            _isReadyChangedEvent.ForEachListener(l => l.OnIsReadyChanged(this));
        }

        private void InternalLoadTransactions()
        {
            // When the monitor is not ready, no request is sent and the repository stays not
            // loaded until OnReady retries.
            if (!_readyStatusMonitor.IsReady)
            {
                return;
            }

            OnTransactionsLoadingStarted();

            // FromTime 0 and ToTime set to the time service's Future, in milliseconds since 1970,
            // request the whole history up to that point.
            var request = new ProtoXGetAccountHistoryReq
                                     {
                                         FromTime = 0L,
                                         ToTime = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(_timeService.Future.NotNull()),
                                     };

            // The success handler adds items. The finish step sits in a separate completion
            // callback, so it is not tied to success.
            _serverCommunicator.SendRequestAsPromise(request)
                               .OnSuccess(OnTransactionsSuccessfullyLoaded)
                               .OnCompleted(response => OnTransactionsLoadingFinished());
        }

        private void OnTransactionsLoadingStarted()
        {
            IsLoading = true;
            _areTransactionsLoaded = false;
            RaiseIsReadyChanged();
        }

        private void OnTransactionsLoadingFinished()
        {
            IsLoading = false;
            _areTransactionsLoaded = true;
            RaiseIsReadyChanged();
        }

        private void OnTransactionsSuccessfullyLoaded(PromiseResultWithResponse response)
        {
            var transactions = ((ProtoXGetAccountHistoryRes) response.Response).DepositWithdraw
                                                                                .Select(_protoDepositWithdrawToTransactionTranslator.ToDomain);
            // Except drops transactions already in the collection, using TransactionComparer, and
            // also yields each distinct transaction only once. Bonus transactions are then
            // filtered out.
            var loadedTransactions = SelectNewTransactions(transactions)
                .ToList();
            _transactionsCollection.AddRange(loadedTransactions);
        }

        private void OnReady()
        {
            if (_isLoadingNeeded)
            {
                InternalLoadTransactions();
            }
        }

        private void ServerCommunicatorOnAuthenticated()
        {
            if (!_serverCommunicator.IsReady)
            {
                return;
            }

            // Becoming ready empties the collection, but it does not reset _areTransactionsLoaded
            // or start a reload.
            _transactionsCollection.Clear();
        }

        private void OnProtoExecutionEvent(ProtoExecutionEvent protoExecutionEvent, string cmdId)
        {
            // Only deposit and withdraw executions are handled; other execution types are ignored.
            if (protoExecutionEvent.ExecutionType != ProtoExecutionType.DepositWithdraw)
            {
                return;
            }

            var newTransaction = _protoDepositWithdrawToTransactionTranslator.ToDomain(protoExecutionEvent.DepositWithdraw);

            // Duplicates are detected by Id with a linear scan, so an event for a transaction
            // already loaded from history is skipped.
            if (_transactionsCollection.Any(transaction => transaction.Id == newTransaction.Id))
            {
                return;
            }

            if (IsBonusTransaction(newTransaction))
            {
                return;
            }

            _transactionsCollection.Add(newTransaction);
        }

        private static bool IsBonusTransaction(ITransaction newTransaction)
        {
            // Both Bonus and MovementFromBonus balance changes count as bonus and are kept out of
            // the collection.
            return newTransaction.ChangeBalanceType == ChangeBalanceType.Bonus || newTransaction.ChangeBalanceType == ChangeBalanceType.MovementFromBonus;
        }

        private IEnumerable<ITransaction> SelectNewTransactions(IEnumerable<ITransaction> transactions)
        {
            return transactions.Except(_transactionsCollection, new TransactionComparer())
                               .Where(transaction => !IsBonusTransaction(transaction));
        }

        public void Dispose()
        {
            _readyStatusMonitor.Ready -= OnReady;
            _readyStatusMonitor.IsReadyChanged -= OnMonitorIsReadyChanged;
            _serverCommunicator.IsReadyChanged -= ServerCommunicatorOnAuthenticated;
            _serverCommunicator.UnregisterCallback<ProtoExecutionEvent>(OnProtoExecutionEvent);
            // The monitor is disposed last, after this repository's handlers are detached from it.
            _readyStatusMonitor.Dispose();
        }
    }
}
