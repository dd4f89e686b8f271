/*
 * Holds the single watchlist order object for the current broker and turns it into sort positions
 * for watchlist models. Setup receives the orders and watchlists fetched from the server, runs the
 * cleaner, then either adopts the first order or asks the service to create a new one. Update
 * events from the connection replace the held order only when they are newer, have the same key
 * and belong to the same broker, and then raise Updated. FillWatchListsSortOrder reads the held
 * order to give models 1-based SortOrder values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.Watchlist;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Parameters;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Connection.CId.Translators;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    [Export(InstanceKind.Single, typeof (IHubCloudWatchlistOrderProvider))]
    public class HubCloudWatchlistOrderProvider : IHubCloudWatchlistOrderProvider
    {
        private const string WatchlistOrderKeyTemplate = "WATCHLIST_ORDER_{0}";
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("HubCloudWatchlistOrderProvider");

        private readonly IWatchlistOrderHubCloudBinaryToDomainTranslator _binaryToDomainTranslator;
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly IHubCloudWatchlistService _hubCloudWatchlistService;
        private readonly IServerParametersService _serverParametersService;
        private readonly IHubCloudWatchlistOrderCleaner _watchlistOrderCleaner;

        public HubCloudWatchlistOrderProvider(ICIdMainConnectionManager cIdMainConnectionManager,
            IHubCloudWatchlistService hubCloudWatchlistService,
            IWatchlistOrderHubCloudBinaryToDomainTranslator binaryToDomainTranslator,
            IHubCloudWatchlistOrderCleaner watchlistOrderCleaner,
            IServerParametersService serverParametersService)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _hubCloudWatchlistService = hubCloudWatchlistService;
            _binaryToDomainTranslator = binaryToDomainTranslator;
            _watchlistOrderCleaner = watchlistOrderCleaner;
            _serverParametersService = serverParametersService;

            // The callback is registered here, so update events can arrive before Setup has run;
            // they are dropped while WatchlistOrder is still null.
            _cIdMainConnectionManager.RegisterCallback<ProtoHubCloudUpdateEvent>(OnUpdateEventRaised);
        }

        #region IHubCloudWatchlistOrderProvider Members

        public IPromise<PromiseResult> Setup(IList<HubCloudWatchlistOrder> watchlistOrderList, IList<HubCloudWatchlist> watchlists)
        {
            // The first order's item keys are read before the cleaner runs. If a new order has to
            // be created, these keys are used first, and the watchlists' own keys are used only
            // when these are null.
            IList<string> watchlistItems = watchlistOrderList?.FirstOrDefault()?.ItemKeys;
            _watchlistOrderCleaner.Clean(watchlistOrderList, GetWatchlistOrderKey());
            // The check runs after the cleaner. If both seeds are null, the new order is created
            // with no items.
            if (watchlistOrderList.IsNullOrEmpty())
            {
                IEnumerable<string> watchlistKeys = watchlists?.Select(list => list.Key);
                return CreateNewWatchlistOrder(watchlistItems ?? watchlistKeys);
            }
            // An existing order is adopted and the promise completes at once, with no server call.
            WatchlistOrder = watchlistOrderList.First();
            return Promise.WithResult(PromiseResult.Success);
        }

        public HubCloudWatchlistOrder WatchlistOrder { get; private set; }

        public event Action Updated;

        /// <summary>
        /// Example: order keys [A, B, C] and models {B, D, A} give A=1 and B=2. C is in the order
        /// but has no model, so it uses no number. D is not in the order, so it gets 3. Leftover
        /// models are numbered in dictionary enumeration order. checked throws OverflowException if
        /// the counter passes int.MaxValue.
        /// </summary>
        public void FillWatchListsSortOrder(IDictionary<string, DynamicWatchlistModel> watchlistModels)
        {
            if (WatchlistOrder == null)
            {
                return;
            }
            // Tracks the models numbered by the first loop, so the second loop numbers only the
            // rest. A key repeated in ItemKeys renumbers the same model with the later index.
            var orderedKeys = new HashSet<string>();
            int sortOrderIndex = 1;
            foreach (string key in WatchlistOrder.ItemKeys)
            {
                if (watchlistModels.ContainsKey(key))
                {
                    watchlistModels[key].SortOrder = checked(sortOrderIndex++);
                    orderedKeys.Add(key);
                }
            }
            foreach (string key in watchlistModels.Keys)
            {
                if (!orderedKeys.Contains(key))
                {
                    watchlistModels[key].SortOrder = checked(sortOrderIndex++);
                }
            }
        }

        public bool AreEqualTo(HubCloudWatchlistOrder hubCloudWatchlistOrder)
        {
            // object.Equals returns true when both are null and false when only one is. Otherwise
            // it defers to the order type's Equals.
            return Equals(WatchlistOrder, hubCloudWatchlistOrder);
        }

        #endregion

        #region Event Processing

        private void OnUpdateEventRaised(ProtoHubCloudUpdateEvent updateEvent, string cmdId)
        {
            if (updateEvent.Type == ProtoHubCloudObjectType.WatchlistOrder)
            {
                ProcessUpdateWatchListOrderEvent(updateEvent);
            }
        }

        private void ProcessUpdateWatchListOrderEvent(ProtoHubCloudUpdateEvent cloudEvent)
        {
            // A held version of 5 ignores an event with version 5 and accepts version 6.
            if (WatchlistOrder == null || WatchlistOrder.Version >= cloudEvent.Version || !Equals(WatchlistOrder.Key, cloudEvent.Key))
            {
                return;
            }
            HubCloudWatchlistOrder watchListOrder = _binaryToDomainTranslator.ToDomain(cloudEvent.Key, cloudEvent.Version, cloudEvent.Data);
            // The broker name sits inside the event data, so it can only be checked after
            // translation.
            if (!Equals(watchListOrder.BrokerName, _serverParametersService.ImmutableSimplifiedBrokerName))
            {
                return;
            }
            WatchlistOrder = watchListOrder;
            Updated.Raise();
        }

        #endregion

        private IPromise<PromiseResult> CreateNewWatchlistOrder(IEnumerable<string> watchlists)
        {
            // The order is cleared before the request. While creation is pending, or after it
            // fails, no old order is held, sorting does nothing and update events are ignored.
            WatchlistOrder = null;
            HubCloudWatchlistOrder hubCloudWatchListOrder = CreateHubCloudWatchlistOrder(watchlists);
            return _hubCloudWatchlistService.CreateWatchListOrder(hubCloudWatchListOrder)
                .ConvertResult(result => GetCreateWatchlistOrderResult(result, hubCloudWatchListOrder));
        }

        /// <summary>
        /// An AlreadyExisted error is treated as success. The locally built order is kept with
        /// version 0, so any later update event for that key with a higher version replaces it. Any
        /// other error leaves WatchlistOrder null and returns Failure.
        /// </summary>
        private PromiseResult GetCreateWatchlistOrderResult(ServerResult<HubCloudObjectVersion> result, HubCloudWatchlistOrder hubCloudWatchlistOrder)
        {
            if (result.Succeed || 
                result.Error.ErrorCode == ProtoHubCloudOperationStatus.AlreadyExisted.ToString())
            {
                long version = result.Succeed ? result.Result.Version : 0;
                if (!result.Succeed)
                {
                    _logger.Warn($"{hubCloudWatchlistOrder.Key} order object seems to be created on server before");
                }

                WatchlistOrder = hubCloudWatchlistOrder.Clone(version);
                return PromiseResult.Success;
            }
            return PromiseResult.Failure;
        }

        private HubCloudWatchlistOrder CreateHubCloudWatchlistOrder(IEnumerable<string> watchlists)
        {
            // The key and the broker name both come from the server parameters. A null watchlists
            // sequence leaves ItemKeys as the constructor made it.
            var hubCloudWatchListOrder = new HubCloudWatchlistOrder(GetWatchlistOrderKey(), _serverParametersService.ImmutableSimplifiedBrokerName);
            if (watchlists != null)
            {
                hubCloudWatchListOrder.ItemKeys.AddRange(watchlists);
            }
            return hubCloudWatchListOrder;
        }

        private string GetWatchlistOrderKey()
        {
            // For a broker name X the key is "WATCHLIST_ORDER_X".
            return string.Format(WatchlistOrderKeyTemplate, _serverParametersService.ImmutableSimplifiedBrokerName);
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Removes the callback added in the constructor. After this, order updates no longer
            // reach the provider.
            _cIdMainConnectionManager.UnregisterCallback<ProtoHubCloudUpdateEvent>(OnUpdateEventRaised);
        }

        #endregion
    }
}
