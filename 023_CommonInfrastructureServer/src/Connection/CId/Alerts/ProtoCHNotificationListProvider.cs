/*
 * Fetches the notification list for the current linked account while the main connection is ready,
 * and reports ready once the response arrives. A new fetch starts when the connection becomes
 * ready or the linked account changes to a different id. A lost connection clears the list and the
 * ready flag.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection.Promises;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Alerts;

[Export(InstanceKind.Single, typeof(IProtoCHNotificationListProvider))]
public class ProtoCHNotificationListProvider : ReadyStatusProviderBase, IProtoCHNotificationListProvider
{
    private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
    private readonly ICurrentLinkedAccountProvider _linkedAccountProvider;
    /// <summary>
    /// The account whose list NotificationList holds now; it is compared by id to avoid fetching
    /// again for the same account.
    /// </summary>
    private ICIdTraderAccount _notificationsOwner;

    public ProtoCHNotificationListProvider(ICIdMainConnectionManager cIdMainConnectionManager,
        ICurrentLinkedAccountProvider linkedAccountProvider) : base(ThreadKind.Main)
    {
        _cIdMainConnectionManager = cIdMainConnectionManager;
        _linkedAccountProvider = linkedAccountProvider;

        _cIdMainConnectionManager.IsReadyChanged += OnCIdMainConnectionManagerIsReadyChanged;
        _linkedAccountProvider.CurrentLinkedAccount.Invalidated += OnCurrentLinkedAccountInvalidated;
        TrySendRequest();
    }

    private ICIdTraderAccount PellaRoTraderAccount => _linkedAccountProvider.CurrentLinkedAccount.Value;

    /// <summary>
    /// True only when the connection is ready, an account is linked and its id differs from the
    /// owner's. For example, owner 7 and current 7 give false, current 9 gives true, and no owner
    /// gives true.
    /// </summary>
    private bool IsNeedToUpdateNotifications
    {
        get
        {
            if (_cIdMainConnectionManager.IsReady && PellaRoTraderAccount != null)
            {
                return !PellaRoTraderAccount.PellaroTraderAccountId.Equals(_notificationsOwner?.PellaroTraderAccountId);
            }

            return false;
        }
    }

    public IProtoCHNotificationsListRes NotificationList { get; private set; }

    private void OnCIdMainConnectionManagerIsReadyChanged()
    {
        if (_cIdMainConnectionManager.IsReady)
        {
            TrySendRequest();
        }
        else
        {
            Reset();
        }
    }

    private void OnCurrentLinkedAccountInvalidated()
    {
        TrySendRequest();
    }

    private void Reset()
    {
        NotificationList = null;
        _notificationsOwner = null;
        IsReady = false;
    }

    private void TrySendRequest()
    {
        if (!IsNeedToUpdateNotifications)
            return;

        // A list that is already loaded is cleared before the new request, so consumers see not
        // ready while it is pending.
        ResetIfNeeded();

        ProtoCHNotificationsListReq request = new()
        {
            PellaroTraderAccountId = PellaRoTraderAccount.PellaroTraderAccountId
        };

        // The account is captured so the response can be checked against the account that is
        // linked when it arrives.
        ICIdTraderAccount requestedAccount = PellaRoTraderAccount;
        // Only success is handled. A failed request leaves the state as it is until the next
        // connection or account change calls TrySendRequest again.
        _cIdMainConnectionManager.SendRequestAsPromise(request).OnSuccess((PromiseResultWithResponse response) =>
        {
            // A response for an account that is no longer linked is dropped.
            if (requestedAccount.PellaroTraderAccountId.Equals(PellaRoTraderAccount?.PellaroTraderAccountId))
                OnSuccessResponseReceived(response);
        });
    }

    private void ResetIfNeeded()
    {
        // Reset runs only when currently ready, which avoids a needless readiness change.
        if (this.IsNotReady())
            return;

        Reset();
    }

    private void OnSuccessResponseReceived(PromiseResultWithResponse response)
    {
        NotificationList = (IProtoCHNotificationsListRes)response.Response;
        // The owner is the account linked when the response arrives, and the check above has just
        // matched its id to the requested one.
        _notificationsOwner = PellaRoTraderAccount;
        IsReady = true;
    }

    /// <summary>
    /// Removes both subscriptions taken in the constructor.
    /// </summary>
    public void Dispose()
    {
        _cIdMainConnectionManager.IsReadyChanged -= OnCIdMainConnectionManagerIsReadyChanged;
        _linkedAccountProvider.CurrentLinkedAccount.Invalidated -= OnCurrentLinkedAccountInvalidated;
    }
}
