/*
 * Fetches blotter items from the server over the main CId connection and relays items the server
 * pushes. LoadNewest and LoadMore both build a list request sized by the build configuration and
 * share LoadItemsAsync, which translates a list response into domain items. Readiness comes from
 * the ReadyStatusWrapper base, which is built from the connection manager and the filter
 * auto-update daemon. Pushed item events are translated and raised as AddedOrUpdated. A dispose
 * token cancels translations that are still running when the loader is disposed.
 */
using System;
using System.Threading.Tasks;
using Common.Domain;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection.Tasks;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Connection.Protobuf.CId;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.Blotter.Filter.Update;
using Mobile.Infrastructure.Blotter.Translators;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Items
{
    [Export(InstanceKind.Single, "Blotter", typeof(IBlotterItemLoader))]
    public class BlotterItemLoader : ReadyStatusWrapper, IBlotterItemLoader
    {
        private readonly IDisposable _blotterItemEventSubscription;
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IPrivateCancellationToken _disposeToken;
        private readonly IProtoBlotterItemTranslator _translator;
        private readonly IBlotterFilterRepository _blotterFilterRepository;

        public BlotterItemLoader(
            ICIdMainConnectionManager cIdMainConnectionManager,
            IProtoBlotterItemTranslator translator,
            IBlotterFilterRepository blotterFilterRepository,
            IBuildConfiguration buildConfiguration,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IBlotterFilterAutoUpdateDaemon filterAutoUpdateDaemon) : base(cIdMainConnectionManager, filterAutoUpdateDaemon)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _translator = translator;
            _blotterFilterRepository = blotterFilterRepository;
            _buildConfiguration = buildConfiguration;
            _disposeToken = privateCancellationTokenFactory.Create();

            // Held for the loader's lifetime; disposing it in Dispose stops pushed events from
            // arriving.
            _blotterItemEventSubscription =
                _cIdMainConnectionManager.RegisterCallback<ProtoBlotterItemEvent>(OnBlotterItemEvent);
        }

        /// <summary>
        /// Read by the controller to ignore repeated history requests; it is true only while a
        /// LoadMore call is awaiting its result.
        /// </summary>
        public bool IsLoadingMore { get; private set; }

        public Task<IBlotterItem[]> LoadNewest(IPublicCancellationToken token)
        {
            // No starting id is set, so the request asks for the newest page of ItemsPerRequest
            // items.
            var request = new ProtoBlotterItemListReq
            {
                Number = _buildConfiguration.BlotterConfiguration.ItemsPerRequest
            };

            return LoadItemsAsync(request, token);
        }
        
        /// <summary>
        /// Pages from oldestId with that id excluded. The finally block resets IsLoadingMore even
        /// when the load throws or is cancelled.
        /// </summary>
        public async Task<IBlotterItem[]> LoadMore(long oldestId, IPublicCancellationToken cancellationToken)
        {
            IsLoadingMore = true;
            var request = new ProtoBlotterItemListReq()
            {
                Number = _buildConfiguration.BlotterConfiguration.ItemsPerRequest,
                FromIdExlusive = oldestId
            };

            try
            {
                return await LoadItemsAsync(request, cancellationToken);
            }
            finally
            {
                IsLoadingMore = false;
            }
        }

        private async Task<IBlotterItem[]> LoadItemsAsync(ProtoBlotterItemListReq request,
            IPublicCancellationToken token)
        {
            // The outer and inner ifs both have to pass for items to be translated; any other
            // outcome falls through to the result choice below.
            RequestResult<object> requestResult = await _cIdMainConnectionManager.SendRequestAsTask<object>(request, token);
            if (requestResult.Succeed)
                if (requestResult.Response is ProtoBlotterItemListRes protoBlotterItemListRes)
                {
                    var protoBlotterItems = protoBlotterItemListRes.Items.ToArray();
                    return await _translator.TranslateAsync(protoBlotterItems, token);
                }

            // A response that is not an item list gives null, which callers treat as an error. A
            // list response on a request that did not succeed gives an empty array.
            return HasError(requestResult) ? null : new IBlotterItem[0];
        }

        private static bool HasError(RequestResult<object> requestResult) =>
            !(requestResult.Response is ProtoBlotterItemListRes);

        private static TryResult<IBlotterItem[]> CreateEmptyResult(bool hasError) =>
            new TryResult<IBlotterItem[]>(Array.Empty<IBlotterItem>(), !hasError);

        public event Action<IBlotterItem> AddedOrUpdated;

        /// <summary>
        /// Handles item events pushed by the server, independently of any page load.
        /// </summary>
        private async void OnBlotterItemEvent(ProtoBlotterItemEvent protoEvent, string cmdId)
        {
            // While the loader is not ready, the event is not translated; the filter repository is
            // asked to refresh instead.
            if (this.IsNotReady())
            {
                _blotterFilterRepository.Refresh();
                return;
            }

            IBlotterItem blotterItem =
                await _translator.TranslateAsync(protoEvent.Item, _disposeToken.PublicToken).HandleCancellationForNullable();
            // A null item is not raised to subscribers.
            if (blotterItem == null)
                return;

            AddedOrUpdated?.Raise(blotterItem);
        }

        /// <summary>
        /// Stops pushed events first, then cancels pending translations, then calls the base
        /// Dispose.
        /// </summary>
        public override void Dispose()
        {
            _blotterItemEventSubscription.Dispose();
            _disposeToken.Cancel();
            base.Dispose();
        }
    }
}
