/*
 * Keeps the current linked account's margin-call settings in memory and sends threshold changes to
 * the server. Loading waits until both the default margin calls provider and the notification list
 * provider are ready. It then translates the server's margin calls, appends the defaults reported
 * missing, rebuilds one persister per margin call, refills the store and sets IsReady. A readiness
 * change in either provider marks the repository not ready and retries. Server update events for
 * the same account change the stored item in place and raise NotificationUpdated; Dispose disposes
 * the persisters and removes every subscription.
 */
using Common.Domain.CId.Authentication;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections.Dictionary;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Connection.Promises;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Common.Infrastructure.Server.Extensions;
using Core.Connection.Protobuf.CId.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Repositories.Collections;

namespace Common.Infrastructure.Server.Connection.CId.Alerts
{
    /// <summary>
    /// Registered as one shared instance, exposed through ICIdMarginCallRepository.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ICIdMarginCallRepository))]
    public class CIdMarginCallsRepository : RepositoryBase, ICIdMarginCallRepository
    {
        #region Fields

        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly ICurrentLinkedAccountProvider _currentLinkedAccountProvider;
        private readonly IDefaultMarginCallsProvider _defaultMarginCallsProvider;
        /// <summary>
        /// One persister per loaded margin call, owned here; they are disposed on each reload and
        /// on Dispose.
        /// </summary>
        private readonly ICollection<IMarginCallPersister> _marginCallPersisters = new List<IMarginCallPersister>();
        private readonly IFactory<CIdMarginCall, IMarginCallPersister> _marginCallPersisterFactory;
        private readonly ICIdMarginCallNotificationTranslator _marginCallTranslator;
        private readonly IProtoCHNotificationListProvider _notificationListProvider;
        /// <summary>
        /// Keyed by the numeric value of NotificationType as a long, so an alert type whose enum
        /// value is 3 is stored under 3L.
        /// </summary>
        private readonly IRepositoryItemsDictionary<long, CIdMarginCall> _notifications;
        private readonly IMarginCallNotificationService _notificationService;

        #endregion

        #region Constructors

        public CIdMarginCallsRepository(ICIdMainConnectionManager cIdMainConnectionManager, ICIdMarginCallNotificationTranslator marginCallTranslator, ICurrentLinkedAccountProvider currentLinkedAccountProvider, IRepositoryItemsDictionaryFactory repositoryItemsCollectionFactory, IMarginCallNotificationService notificationService, IDefaultMarginCallsProvider defaultMarginCallsProvider, IFactory<CIdMarginCall, IMarginCallPersister> marginCallPersisterFactory, IProtoCHNotificationListProvider notificationListProvider)
            : base(cIdMainConnectionManager)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _marginCallTranslator = marginCallTranslator;
            _currentLinkedAccountProvider = currentLinkedAccountProvider;
            _notificationService = notificationService;
            _defaultMarginCallsProvider = defaultMarginCallsProvider;
            _marginCallPersisterFactory = marginCallPersisterFactory;
            _notificationListProvider = notificationListProvider;
            _notifications = repositoryItemsCollectionFactory.Create<long, CIdMarginCall>(x => (long)x.NotificationType);
            _cIdMainConnectionManager.RegisterCallback<ProtoCHMarginCallUpdateEvent>(OnUpdateEventReceived);
            _defaultMarginCallsProvider.IsReadyChanged += OnDefaultMarginCallsProviderIsReadyChanged;
            _notificationListProvider.IsReadyChanged += OnNotificationListProviderIsReadyChanged;
            // Loads now if both providers are already ready; otherwise a later readiness change
            // from either provider does it.
            TryProcessNotificationsList();
        }

        #endregion

        #region Properties

        public IRepositoryItems<CIdMarginCall> Notifications => _notifications;

        #endregion

        #region ICIdMarginCallRepository Implementation

        /// <summary>
        /// marginLevel replaces the threshold that ToProto copies from domainObject and is
        /// converted with ToProtoMarginLevelThreshold before sending.
        /// </summary>
        public IPromise<ServerResult> UpdateNotification(CIdMarginCall domainObject, decimal marginLevel, IPublicCancellationToken cancellationToken)
        {
            var promise = new Promise<ServerResult>();
            
            long? pellaroTraderAccountId = GetCurrentPellaroTraderAccountId();
            // With no current linked account, the promise completes at once with UnknownError, no
            // request is sent and the notification service is not told.
            if (!pellaroTraderAccountId.HasValue)
            {
                promise.RaiseCompleted(new ServerResult(new UnknownError()));
            }
            else
            {
                var marginCall = _marginCallTranslator.ToProto(domainObject);
                marginCall.MarginLevelThreshold = marginLevel.ToProtoMarginLevelThreshold();

                var request = new ProtoCHMarginCallUpdateReq {PellaroTraderAccountId = pellaroTraderAccountId.Value, MarginCall = marginCall};
                // The cancellation token goes to the send call; success only completes the
                // promise, and the stored margin call changes only when a matching update event
                // arrives.
                _cIdMainConnectionManager.SendRequestAsPromise(request, cancellationToken)
                                         .OnSuccess(x => promise.RaiseCompleted(ServerResult.Success))
                                         .OnFailure(x => promise.RaiseCompleted(new ServerResult(x.Error)));

                // The service gets the same promise that is returned to the caller.
                _notificationService.OnUpdateMarginCall(promise);
            }

            return promise;
        }

        /// <summary>
        /// Carries the stored instance after it has been updated from a server event.
        /// </summary>
        public event Action<CIdMarginCall> NotificationUpdated;

        #endregion

        #region Methods

        private void OnNotificationListProviderIsReadyChanged()
        {
            BecomeNotReadyAndTryToProcessNotificationList();
        }

        private void OnDefaultMarginCallsProviderIsReadyChanged()
        {
            BecomeNotReadyAndTryToProcessNotificationList();
        }

        private void BecomeNotReadyAndTryToProcessNotificationList()
        {
            IsReady = false;
            TryProcessNotificationsList();
        }

        public IPromise<ServerResult> UpdateNotification(CIdMarginCall domainObject, IPublicCancellationToken cancellationToken)
        {
            // Resends the threshold already held on the margin call.
            return UpdateNotification(domainObject, domainObject.MarginLevelThreshold, cancellationToken);
        }

        private void OnUpdateEventReceived(ProtoCHMarginCallUpdateEvent proto, string cmdId)
        {
            long? pellaroTraderAccountId = GetCurrentPellaroTraderAccountId();
            // Events are ignored when no account is linked or when they belong to another trader
            // account.
            if (!pellaroTraderAccountId.HasValue || proto.PellaroTraderAccountId != pellaroTraderAccountId.Value)
            {
                return;
            }

            var receivedMarginCall = _marginCallTranslator.ToDomain(proto.MarginCall);

            // Looks up by the same long key the store uses; events for types not loaded are
            // dropped, so an event never adds a margin call.
            var marginCall = _notifications.GetItemOrDefault((long)receivedMarginCall.NotificationType, null);
            if (marginCall == null)
            {
                return;
            }
            
            marginCall.Update(receivedMarginCall);
            NotificationUpdated.Raise(marginCall);
        }

        private void TryProcessNotificationsList()
        {
            // Both providers must be ready, because the defaults are computed against the server's
            // list.
            if (!_defaultMarginCallsProvider.IsReady || !_notificationListProvider.IsReady)
            {
                return;
            }

            // ToArray materializes the translation once, so the default provider, the persisters
            // and the store all share the same instances.
            var marginCalls = _notificationListProvider.NotificationList.MarginCall
                .Select(proto => _marginCallTranslator.ToDomain(proto)).ToArray();

            var missingMarginCalls = _defaultMarginCallsProvider.GetMissingMarginCalls(marginCalls);

            // Server margin calls come first, then the defaults; for example, 2 from the server
            // plus 1 reported missing gives 3 items and 3 persisters.
            CIdMarginCall[] newMarginCalls = marginCalls.Concat(missingMarginCalls).ToArray();

            // Old persisters are disposed before new ones are made, so the collection holds only
            // persisters for the current list.
            DisposeAndClearMarginCallPersisters();
            CreateMarginCallPersisters(newMarginCalls);

            // Clearing first makes the store match the new list exactly before readiness is
            // restored.
            _notifications.Clear();
            _notifications.AddRange(newMarginCalls);

            IsReady = true;
        }

        private void CreateMarginCallPersisters(IEnumerable<CIdMarginCall> marginCalls)
        {
            foreach (var marginCall in marginCalls)
            {
                // Each persister is created from the instance that is also put in the store.
                var persister = _marginCallPersisterFactory.Create(marginCall);
                _marginCallPersisters.Add(persister);
            }
        }

        private long? GetCurrentPellaroTraderAccountId() => _currentLinkedAccountProvider.CurrentLinkedAccount.Value?.PellaroTraderAccountId;

        public override void Dispose()
        {
            // Persisters are disposed before the subscriptions are removed and the base class is
            // disposed.
            DisposeAndClearMarginCallPersisters();

            _notificationListProvider.IsReadyChanged -= OnNotificationListProviderIsReadyChanged;
            _defaultMarginCallsProvider.IsReadyChanged -= OnDefaultMarginCallsProviderIsReadyChanged;
            _cIdMainConnectionManager.UnregisterCallback<ProtoCHMarginCallUpdateEvent>(OnUpdateEventReceived);
            base.Dispose();
        }

        private void DisposeAndClearMarginCallPersisters()
        {
            _marginCallPersisters.DisposeAll();
            // Clearing after DisposeAll keeps disposed persisters out of the collection, so the
            // next reload or Dispose does not dispose them again.
            _marginCallPersisters.Clear();
        }

        #endregion
    }
}
