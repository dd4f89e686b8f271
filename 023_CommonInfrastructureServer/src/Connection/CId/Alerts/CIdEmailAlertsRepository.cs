/*
 * Keeps the current linked account's email alert settings in memory, keyed by alert type, and
 * sends changes for them to the server. The constructor subscribes to server update events and to
 * the notification list provider's readiness, then tries to load at once. Each readiness change
 * marks the repository not ready and reloads; IsReady turns true only after the provider is ready
 * and the store has been refilled. UpdateAsync turns a domain alert into a request and completes
 * the returned promise from the server reply. Server update events for the same account change the
 * stored alert in place and raise NotificationUpdated; Dispose removes both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Common.Domain.Async;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections.Dictionary;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Common.Infrastructure.Server.Extensions;
using Core.Connection.Protobuf.CId.Messages;
using Common.Domain.Repositories.Collections;

namespace Common.Infrastructure.Server.Connection.CId.Alerts
{
    /// <summary>
    /// Registered as one shared instance, exposed through ICIdEmailAlertRepository.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ICIdEmailAlertRepository))]
    public class CIdEmailAlertsRepository : RepositoryBase, ICIdEmailAlertRepository
    {
        #region Fields

        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly ICurrentLinkedAccountProvider _currentLinkedAccountProvider;
        private readonly ICIdEmailAlertTranslator _emailAlertTranslator;
        private readonly IProtoCHNotificationListProvider _notificationListProvider;
        private readonly IPromiseFactory _promiseFactory;
        /// <summary>
        /// Holds the alerts from the last loaded list, keyed by their NotificationType through the
        /// selector given at construction.
        /// </summary>
        private readonly IRepositoryItemsDictionary<EmailAlertType, ICIdEmailAlert> _notifications;
        private readonly IEmailAlertNotificationService _notificationService;

        #endregion

        #region Constructors
        public CIdEmailAlertsRepository(ICIdMainConnectionManager cIdMainConnectionManager, ICIdEmailAlertTranslator emailAlertTranslator, ICurrentLinkedAccountProvider currentLinkedAccountProvider, IRepositoryItemsDictionaryFactory repositoryItemsCollectionFactory, IEmailAlertNotificationService notificationService, IProtoCHNotificationListProvider notificationListProvider, IPromiseFactory promiseFactory)
            : base(cIdMainConnectionManager)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _emailAlertTranslator = emailAlertTranslator;
            _currentLinkedAccountProvider = currentLinkedAccountProvider;
            _notificationService = notificationService;
            _notificationListProvider = notificationListProvider;
            _promiseFactory = promiseFactory;
            _notifications = repositoryItemsCollectionFactory.Create<EmailAlertType, ICIdEmailAlert>(x => x.NotificationType);
            // The callback and the readiness handler are attached before the first load, so a list
            // that becomes ready later still gets loaded by
            // OnNotificationListProviderIsReadyChanged.
            _cIdMainConnectionManager.RegisterCallback<ProtoCHNotificationUpdateEvent>(OnNotificationUpdateEventReceived);
            _notificationListProvider.IsReadyChanged += OnNotificationListProviderIsReadyChanged;
            // Loads now in case the provider is already ready; otherwise IsReady stays at its
            // initial value until the provider's next readiness change.
            TryProcessNotificationsList();
        }

        #endregion

        #region Properties

        public IRepositoryItems<ICIdEmailAlert> Notifications => _notifications;

        #endregion

        #region ICIdEmailAlertRepository Implementation

        [Obsolete]
        public IPromise<ServerResult> UpdateNotification(ICIdEmailAlert domainObject, bool sendEmail, IPublicCancellationToken cancellationToken)
        {
            // Keeps the push flag already on the alert and uses the given email flag for the email
            // setting.
            return UpdateAsync(domainObject, sendEmail, domainObject.SendPush, cancellationToken);
        }

        public IPromise<ServerResult> UpdateAsync(ICIdEmailAlert alert, bool isEmailNotificationsEnabled, bool isPushNotificationsEnabled, IPublicCancellationToken cancellationToken)
        {
            // The promise is tied to the caller's cancellation token and is what the caller and
            // the notification service both receive.
            var promise = _promiseFactory.Create<ServerResult>(cancellationToken);
            
            long? pellaroTraderAccountId = GetCurrentPellaroTraderAccountId();
            // With no current linked account, the promise completes at once with UnknownError, no
            // request is sent and the notification service is not told.
            if (!pellaroTraderAccountId.HasValue)
            {
                promise.RaiseCompleted(new ServerResult(new UnknownError()));
            }
            else
            {
                var notification = _emailAlertTranslator.ToProto(alert);
                // Both flags overwrite whatever ToProto copied from the alert, so the request
                // carries the caller's choices and not the alert's stored ones.
                notification.SendEmail = isEmailNotificationsEnabled;
                notification.SendPush = isPushNotificationsEnabled;

                var request = new ProtoCHUpdateNotificationReq {PellaroTraderAccountId = pellaroTraderAccountId.Value, Notification = notification};
                // A successful reply only completes the promise; the stored alert is not changed
                // here and only changes when a matching update event arrives.
                _cIdMainConnectionManager.SendRequestAsPromise(request)
                                         .OnSuccess(x =>
                                                    {
                                                        promise.RaiseCompleted(ServerResult.Success);
                                                    })
                                         .OnFailure(x => promise.RaiseCompleted(new ServerResult(x.Error)));

                // The service gets the same promise that is returned to the caller, so it can
                // follow the request's result.
                _notificationService.OnUpdateEmailAlert(promise);
            }

            return promise;
        }

        /// <summary>
        /// Carries the stored instance after it has been updated, not the copy translated from the
        /// event.
        /// </summary>
        public event Action<ICIdEmailAlert> NotificationUpdated;

        /// <summary>
        /// Answers only from the last loaded list, so it returns false for types that list did not
        /// contain or that were filtered out as Unknown.
        /// </summary>
        public bool TryGetEmailAlert(EmailAlertType type, out ICIdEmailAlert alert) => _notifications.TryGetValue(type, out alert);
        #endregion

        #region Methods

        private void OnNotificationListProviderIsReadyChanged()
        {
            BecomeNotReadyAndTryToProcessNotificationList();
        }

        private void BecomeNotReadyAndTryToProcessNotificationList()
        {
            // Readiness drops first, so observers see the store as not ready while it reloads, and
            // it stays not ready if the provider itself is not ready.
            IsReady = false;
            TryProcessNotificationsList();
        }

        private void OnNotificationUpdateEventReceived(ProtoCHNotificationUpdateEvent proto, string cmdId)
        {
            long? pellaroTraderAccountId = GetCurrentPellaroTraderAccountId();
            // Events are ignored when no account is linked or when they belong to another trader
            // account.
            if (!pellaroTraderAccountId.HasValue || proto.PellaroTraderAccountId != pellaroTraderAccountId.Value)
            {
                return;
            }

            var receivedNotification = _emailAlertTranslator.ToDomain(proto.Notification);

            // An event never adds an alert; types missing from the loaded list are dropped.
            if (!_notifications.TryGetValue(receivedNotification.NotificationType, out var notification))
            {
                return;
            }

            // The alert is updated in place, so anyone holding the instance from Notifications
            // sees the new values.
            notification.Update(receivedNotification);
            NotificationUpdated.Raise(notification);
        }

        private void TryProcessNotificationsList()
        {
            if (!_notificationListProvider.IsReady)
            {
                return;
            }

            // If NotificationList is null, the whole chain yields null; alerts whose type
            // translates to Unknown are left out. The query is lazy and runs during AddRange.
            var emailAlerts = _notificationListProvider.NotificationList?.Notification
                .Select(proto => _emailAlertTranslator.ToDomain(proto)).Where(domain => domain.NotificationType != EmailAlertType.Unknown);

            // Clearing first makes the store match the latest list exactly; a null list leaves it
            // empty, yet IsReady is still set to true below.
            _notifications.Clear();
            if (emailAlerts != null)
            {
                _notifications.AddRange(emailAlerts);
            }

            IsReady = true;
        }

        /// <summary>
        /// Null when the current linked account value is null.
        /// </summary>
        private long? GetCurrentPellaroTraderAccountId() => _currentLinkedAccountProvider.CurrentLinkedAccount.Value?.PellaroTraderAccountId;

        public override void Dispose()
        {
            // Removes the same two subscriptions the constructor added.
            _notificationListProvider.IsReadyChanged -= OnNotificationListProviderIsReadyChanged;
            _cIdMainConnectionManager.UnregisterCallback<ProtoCHNotificationUpdateEvent>(OnNotificationUpdateEventReceived);
            base.Dispose();
        }

        #endregion
    }
}
