/*
 * Keeps a local collection of the current linked account's price alerts, keyed by alert id, and
 * keeps it in step with the server. The collection is filled from the notification list provider
 * once that provider is ready. After that it is kept current by server push events for create,
 * remove, update and trigger. Add, update and remove send a CRUD request tagged with the current
 * account id and return a promise that completes with the translated server alert. The collection
 * itself changes only in the push-event and list handlers, never from these CRUD responses.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Dictionary;
using Common.Domain.Symbols;
using Common.Infrastructure.Server.Connection.CId.Factories;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Alerts;

[Export(InstanceKind.Single, typeof(ICIdPriceAlertsRepository))]
public class CIdPriceAlertsRepository : ICIdPriceAlertsRepository
{
    private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
    private readonly Lazy<ICurrentLinkedAccountProvider> _currentLinkedAccountProvider;
    private readonly IProtoCHNotificationListProvider _notificationListProvider;
    private readonly IPriceAlertNotificationService _priceAlertNotificationService;
    /// <summary>
    /// Keyed by CIdPriceAlert.Id, so each alert id appears at most once; every lookup, removal and
    /// duplicate check goes through this key.
    /// </summary>
    private readonly IRepositoryItemsDictionary<long, CIdPriceAlert> _priceAlertsDictionary;
    private readonly ICIdPriceAlertTranslator _priceAlertTranslator;
    private readonly IProtoCHPriceAlertFactory _protoCHPriceAlertFactory;
    /// <summary>
    /// Backing field for IsLoading; it is set to true when the list provider's readiness changes
    /// and to false once a list has been loaded.
    /// </summary>
    private bool _isLoading;

    public CIdPriceAlertsRepository
        (ICIdMainConnectionManager cIdMainConnectionManager, ICIdPriceAlertTranslator priceAlertTranslator,
            Lazy<ICurrentLinkedAccountProvider> currentLinkedAccountProvider, IRepositoryItemsDictionaryFactory repositoryItemsCollectionFactory,
            IPriceAlertNotificationService priceAlertNotificationService, IProtoCHNotificationListProvider notificationListProvider,
            IProtoCHPriceAlertFactory protoCHPriceAlertFactory)
    {
        _cIdMainConnectionManager = cIdMainConnectionManager;
        _priceAlertTranslator = priceAlertTranslator;
        _currentLinkedAccountProvider = currentLinkedAccountProvider;
        _priceAlertNotificationService = priceAlertNotificationService;
        _notificationListProvider = notificationListProvider;
        _protoCHPriceAlertFactory = protoCHPriceAlertFactory;

        // The key selector fixes the dictionary key to the alert id; the create handler relies on
        // this to skip ids that are already present.
        _priceAlertsDictionary = repositoryItemsCollectionFactory.Create<long, CIdPriceAlert>(alert => alert.Id);

        // The push-event callback is registered before the initial list is processed, so events
        // that arrive after construction are handled from the start.
        _cIdMainConnectionManager.RegisterCallback<ProtoCHPriceAlertUpdateEvent>(OnUpdateEventReceived);

        _notificationListProvider.IsReadyChanged += OnNotificationListProviderIsReadyChanged;

        // The list is processed at once in case the provider is already ready; otherwise
        // TryProcessNotificationsList returns early and loading waits for IsReadyChanged.
        TryProcessNotificationsList(_notificationListProvider.NotificationList);
    }

    public IRepositoryItems<CIdPriceAlert> Notifications => _priceAlertsDictionary;

    public event Action<CIdPriceAlert> PriceAlertTriggered;

    public IPromise<ServerResult> RemoveNotification(CIdPriceAlert domainObject)
    {
        // The alert is translated as it stands; the local copy is only removed when a Remove push
        // event arrives.
        ProtoCHPriceAlert proto = _priceAlertTranslator.ToProto(domainObject);
        IPromise<PriceAlertServerResult> promise = SendCrudRequest(proto, ProtoCHNotificationSubscriptionUpdateAction.Remove);

        _priceAlertNotificationService.OnRemovePriceAlert(promise);

        return promise;
    }

    public IPromise<ServerResult> UpdateNotificationAsync(CIdPriceAlert domainObject, decimal price, ConditionType conditionType)
    {
        // A new proto is built from the existing alert's id, symbol, quote type, message and show
        // flag, with the new price and condition. The local alert keeps its old values until an
        // Update push event applies the change through UpdateFrom.
        ProtoCHPriceAlert proto = _protoCHPriceAlertFactory.Create(domainObject.Id, domainObject.SymbolName, domainObject.QuoteType, conditionType, price, domainObject.AlertMessage, domainObject.ShowAlert);
        IPromise<PriceAlertServerResult> promise = SendCrudRequest(proto, ProtoCHNotificationSubscriptionUpdateAction.Update);

        _priceAlertNotificationService.OnUpdatePriceAlert(promise);

        return promise;
    }

    public event Action Updated;
    public event Action<CIdPriceAlert> NotificationUpdated;

    public bool IsLoading
    {
        get => _isLoading;
        // IsLoadingChanged is raised only on a real change, so repeated assignments of the same
        // value stay silent.
        private set
        {
            if (_isLoading == value)
                return;

            _isLoading = value;

            IsLoadingChanged.Raise();
        }
    }

    public event Action IsLoadingChanged;

    public IPromise<ServerResult> AddNotificationAsync(ISymbol symbol, QuoteType quoteType, ConditionType conditionType, decimal price, string alertMessage, bool showAlert)
    {
        // This factory overload takes no id, which separates a new alert from the id-carrying
        // proto that updates use.
        ProtoCHPriceAlert alert = _protoCHPriceAlertFactory.Create(symbol.Name, quoteType, conditionType,
            price, alertMessage, showAlert);
        IPromise<PriceAlertServerResult> promise = SendCrudRequest(alert, ProtoCHNotificationSubscriptionUpdateAction.Create);

        _priceAlertNotificationService.OnAddPriceAlert(symbol, promise);

        return promise;
    }

    /// <summary>
    /// Processing runs on every readiness change, including the change to not ready. In that case
    /// NotificationList is null, processing returns early and IsLoading stays true until a list
    /// arrives.
    /// </summary>
    private void OnNotificationListProviderIsReadyChanged()
    {
        IsLoading = true;

        TryProcessNotificationsList(_notificationListProvider.NotificationList);
    }

    /// <summary>
    /// Wraps the send in a promise of its own, so callers get a PriceAlertServerResult whether or
    /// not anything is sent.
    /// </summary>
    private IPromise<PriceAlertServerResult> SendCrudRequest(ProtoCHPriceAlert proto, ProtoCHNotificationSubscriptionUpdateAction action)
    {
        Promise<PriceAlertServerResult> outPromise = new();

        long? pellaRoTraderAccountId = GetCurrentPellaroTraderAccountId();

        // With no linked account, nothing is sent and the promise completes at once with
        // UnknownError.
        if (!pellaRoTraderAccountId.HasValue)
        {
            outPromise.RaiseCompleted(new PriceAlertServerResult(new UnknownError()));
            return outPromise;
        }

        ProtoCHCrudPriceAlertReq request = CreateCrudPriceAlertReq(proto, pellaRoTraderAccountId.Value, action);

        // The account id captured above is reused when translating the response, so the result is
        // tied to the account the request was sent for.
        _cIdMainConnectionManager.SendRequestAsPromise(request)
            .OnCompleted(r => outPromise.RaiseCompleted(ToPriceAlertServerResult(r, pellaRoTraderAccountId.Value)));

        return outPromise;
    }

    private PriceAlertServerResult ToPriceAlertServerResult(PromiseResultWithResponse promiseResultWithResponse,
        long pellaroTraderAccountId)
    {
        // A failed send passes its error through unchanged; on success the response is expected to
        // be a ProtoCHCrudPriceAlertRes, and the cast throws if it is any other type.
        if (!promiseResultWithResponse.Succeed)
            return new PriceAlertServerResult(promiseResultWithResponse.Error);

        ProtoCHCrudPriceAlertRes response = (ProtoCHCrudPriceAlertRes)promiseResultWithResponse.Response;

        return new PriceAlertServerResult(_priceAlertTranslator.ToDomain(response.PriceAlert, pellaroTraderAccountId));
    }

    /// <summary>
    /// The second argument is ignored. Events are dropped when there is no linked account or when
    /// they belong to a different account id.
    /// </summary>
    private void OnUpdateEventReceived(ProtoCHPriceAlertUpdateEvent proto, string _)
    {
        long? pellaroTraderAccountId = GetCurrentPellaroTraderAccountId();
        if (!pellaroTraderAccountId.HasValue || pellaroTraderAccountId.Value != proto.PellaroTraderAccountId)
            return;

        CIdPriceAlert priceAlert = _priceAlertTranslator.ToDomain(proto.PriceAlert, proto.PellaroTraderAccountId);

        switch (proto.Action)
        {
            case ProtoCHNotificationSubscriptionUpdateAction.Create:
                HandleCreatedEvent(priceAlert);
                break;
            case ProtoCHNotificationSubscriptionUpdateAction.Remove:
                // The entry is removed by id, and Updated is raised whether or not that id was
                // present.
                _priceAlertsDictionary.RemoveByKey(priceAlert.Id);
                Updated.Raise();
                break;
            case ProtoCHNotificationSubscriptionUpdateAction.Update:
                HandleUpdatedEvent(priceAlert);
                break;
            case ProtoCHNotificationSubscriptionUpdateAction.Triggered:
                HandleTriggered(priceAlert);
                break;
            default:
                UnknownEnumHelper.HandleUnknownEnumValue(proto.Action, 0, nameof(CIdPriceAlertsRepository));
                break;
        }
    }

    private void HandleCreatedEvent(CIdPriceAlert domain)
    {
        // A create for an id already in the collection, for example one already loaded from the
        // list, is ignored and raises no Updated.
        if (_priceAlertsDictionary.ContainsKey(domain.Id))
            return;

        _priceAlertsDictionary.Add(domain);
        Updated.Raise();
    }

    private void HandleTriggered(CIdPriceAlert domain)
    {
        // Only known ids trigger. The event carries the stored instance, not the freshly
        // translated one, so subscribers get the same object the collection holds.
        if (!_priceAlertsDictionary.TryGetValue(domain.Id, out CIdPriceAlert notificationBase))
            return;

        PriceAlertTriggered.Raise(notificationBase);
    }

    private void HandleUpdatedEvent(CIdPriceAlert priceAlert)
    {
        if (!_priceAlertsDictionary.TryGetValue(priceAlert.Id, out CIdPriceAlert alert))
            return;

        // The stored alert is changed in place, so anyone holding a reference sees the new values.
        // NotificationUpdated is raised instead of Updated because the collection's membership
        // does not change.
        alert.UpdateFrom(priceAlert);

        NotificationUpdated.Raise(alert);
    }

    private void TryProcessNotificationsList(IProtoCHNotificationsListRes response)
    {
        // Nothing changes when there is no list, when the provider is not ready or when there is
        // no linked account.
        if (response == null)
            return;

        long? pellaRoTraderAccountId = GetCurrentPellaroTraderAccountId();
        if (!_notificationListProvider.IsReady || !pellaRoTraderAccountId.HasValue)
            return;

        // The query is lazy and runs inside AddRange, after Clear, with the account id read here.
        IEnumerable<CIdPriceAlert> alerts = response.PriceAlert.Select(proto => _priceAlertTranslator.ToDomain(proto, pellaRoTraderAccountId.Value));

        // Clear followed by AddRange replaces the whole contents, so alerts missing from the new
        // list are dropped.
        _priceAlertsDictionary.Clear();
        _priceAlertsDictionary.AddRange(alerts);
        IsLoading = false;
    }

    private long? GetCurrentPellaroTraderAccountId()
    {
        // Returns null when no account is linked. The lazy provider is resolved on the first call.
        return _currentLinkedAccountProvider.Value.CurrentLinkedAccount.Value?.PellaroTraderAccountId;
    }

    private static ProtoCHCrudPriceAlertReq CreateCrudPriceAlertReq(ProtoCHPriceAlert protoObject, long pellaroTraderAccountId, ProtoCHNotificationSubscriptionUpdateAction action)
    {
        return new ProtoCHCrudPriceAlertReq
        {
            Action = action,
            PellaroTraderAccountId = pellaroTraderAccountId,
            PriceAlert = protoObject
        };
    }

    /// <summary>
    /// Detaches both subscriptions taken in the constructor; subscribers to this repository's own
    /// events are left in place.
    /// </summary>
    public void Dispose()
    {
        _notificationListProvider.IsReadyChanged -= OnNotificationListProviderIsReadyChanged;
        _cIdMainConnectionManager.UnregisterCallback<ProtoCHPriceAlertUpdateEvent>(OnUpdateEventReceived);
    }
}
