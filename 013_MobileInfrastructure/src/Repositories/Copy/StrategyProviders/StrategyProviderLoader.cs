/*
 * Loads strategy providers from the copy server in three ways: a filtered paged search, the
 * favorites list, or a single provider by id. Each load waits for readiness, sends a protobuf
 * request through the copy communicator, and translates the response items into domain objects.
 * Results are wrapped in TryResult. A failure means cancellation, a missing response, missing
 * server time for list loads, or an error reply. A single load that gets the not-found error
 * succeeds with a null value instead. The search request combines fixed baseline limits with
 * whatever the filter settings specify.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Common.Domain.Async.AsyncTimer;
using Common.Domain.Connection.Tasks;
using Common.Domain.Extensions;
using Common.Domain.Parameters;
using Common.Domain.Time;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Async;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Statuses;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;
using Mobile.Infrastructure.Extensions;
using Mobile.Infrastructure.Translators;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    /// <summary>
    /// Base for strategy loaders. Every request is linked to an instance token that Dispose
    /// cancels. The base is constructed with ThreadKind.Main.
    /// </summary>
    public abstract class StrategyProviderLoader : ReadyStatusProviderBase
    {
        /// <summary>
        /// LoadAsync treats this server error code as an answer meaning no such provider, not as a
        /// failure.
        /// </summary>
        private const string StrategyProviderNotFoundErrorCode = "CH_STRATEGY_PROVIDER_NOT_FOUND";
        /// <summary>
        /// Lower bound sent as AllTimeRoi.From in every search request.
        /// </summary>
        private const int MinRoiValue = -8999;
        /// <summary>
        /// Sent as Balance in every search request.
        /// </summary>
        public const int MinimumStrategyProviderBalance = 10;
        private readonly ICopyCommunicator _copyCommunicator;

        /// <summary>
        /// Captured from the source below in the constructor; each load links it with the caller's
        /// token.
        /// </summary>
        private readonly CancellationToken _instanceCancellationToken;
        private readonly CancellationTokenSource _stopAllRequestsCancellationTokenSource = new CancellationTokenSource();

        private readonly IServerParametersService _serverParametersService;
        private readonly IStrategyProvidersSearchTypeToProtoTypeConverter _strategyProvidersSearchTypeToProtoTypeConverter;
        private readonly ITimeService _timeService;
        private readonly IStrategyProviderTranslator _translator;

        protected StrategyProviderLoader(
            ICopyCommunicator copyCommunicator,
            IStrategyProviderTranslator strategyProviderTranslator, 
            ITimeService timeService,
            IServerParametersService serverParametersService, 
            IStrategyProvidersSearchTypeToProtoTypeConverter strategyProvidersSearchTypeToProtoTypeConverter)
            : base(ThreadKind.Main)
        {
            _copyCommunicator = copyCommunicator;
            _translator = strategyProviderTranslator;
            _timeService = timeService;
            _serverParametersService = serverParametersService;
            _strategyProvidersSearchTypeToProtoTypeConverter = strategyProvidersSearchTypeToProtoTypeConverter;
            _instanceCancellationToken = _stopAllRequestsCancellationTokenSource.Token;
        }

        /// <summary>
        /// skip and limit go straight into the request, and the StrategyProviderRoi list of the
        /// response supplies the items.
        /// </summary>
        public Task<TryResult<IReadOnlyCollection<IStrategyProvider>>> LoadFilteredAsync(IStrategyProvidersFilterSettings filterSettings, int skip, int limit, CancellationToken cancellationToken)
        {
            return LoadAsyncInternal<ProtoJMStrategyProviderSearchRes>(
                () => CreateStrategyProviderSearchRequest(filterSettings, skip, limit),
                (response) => response.StrategyProviderRoi, 
                cancellationToken);
        }

        /// <summary>
        /// Favorites take no filter or paging; the response's StrategyProvider list is used.
        /// </summary>
        public Task<TryResult<IReadOnlyCollection<IStrategyProvider>>> LoadFavoritesAsync(CancellationToken cancellationToken)
        {
            return LoadAsyncInternal<ProtoJMFavoriteStrategyProviderListRes>(
                () => new ProtoJMFavoriteStrategyProviderListReq(),
                (response) => response.StrategyProvider, 
                cancellationToken);
        }

        /// <summary>
        /// Unlike the list loads, this waits only on the communicator and never checks server time.
        /// </summary>
        public async Task<TryResult<IStrategyProvider>> LoadAsync(long strategyProviderId, CancellationToken cancellationToken)
        {
            var request = new ProtoJMGetStrategyProviderReq {StrategyProviderId = strategyProviderId};

            // The linked source is disposed when the method leaves. Cancelling either the instance
            // token or the caller's token stops this load.
            using (var cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(_instanceCancellationToken, cancellationToken))
            {
                var combinedCancellationToken = cancellationTokenSource.Token;
                await _copyCommunicator.ReadyAsync(combinedCancellationToken).HandleCancellation();

                // Cancellation from either token ends the load as a failure before any request is
                // sent.
                if (combinedCancellationToken.IsCancellationRequested)
                {
                    return TryResult.Fail<IStrategyProvider>();
                }
                
                var result = await _copyCommunicator.SendRequestAsTask<ProtoJMGetStrategyProviderRes>(request, combinedCancellationToken)
                    .HandleCancellation();

                // A null result fails the load in the same way as cancellation.
                if (combinedCancellationToken.IsCancellationRequested
                    || result == null)
                {
                    return TryResult.Fail<IStrategyProvider>();
                }

                if (!result.Succeed)
                {
                    // Not found counts as a successful answer with a null value, so callers must
                    // check Value. Any other error code fails.
                    return result.Error.ErrorCode == StrategyProviderNotFoundErrorCode
                        ? TryResult.From<IStrategyProvider>(null)
                        : TryResult.Fail<IStrategyProvider>();
                }

                return TryResult.From(_translator.ToDomain(result.Response.StrategyProvider).CastTo<IStrategyProvider>());
            }
        }

        /// <summary>
        /// Shared body of the list loads. getRequest builds the request only after readiness, and
        /// resultConverter picks the provider list out of the typed response.
        /// </summary>
        private async Task<TryResult< IReadOnlyCollection<IStrategyProvider>>> LoadAsyncInternal<TResponse>(
            Func<object> getRequest,
            Func<TResponse, List<ProtoJMStrategyProvider>> resultConverter,
            CancellationToken cancellationToken) where TResponse : class
        {
            using (var cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(_instanceCancellationToken, cancellationToken))
            {
                var combinedCancellationToken = cancellationTokenSource.Token;
                // Waits on the communicator and the time service together.
                await ReadyStatusAsyncAwaiter.ReadyAsync(combinedCancellationToken, _copyCommunicator, _timeService).HandleCancellation();

                // Missing server time fails the load, because CreateStrategyProviderSearchRequest
                // calls NotNull on ServerUtcNow.
                if (combinedCancellationToken.IsCancellationRequested
                    || _timeService.ServerUtcNow == null)
                {
                    return TryResult.Fail<IReadOnlyCollection<IStrategyProvider>>();
                }

                // Built only after the readiness and server time checks have passed.
                var request = getRequest();
                var result = await _copyCommunicator.SendRequestAsTask<TResponse>(request, combinedCancellationToken)
                    .HandleCancellation();

                if (combinedCancellationToken.IsCancellationRequested)
                {
                    return TryResult.Fail<IReadOnlyCollection<IStrategyProvider>>();
                }

                // Covers both a null result and a reply whose Succeed is false.
                if (result?.Succeed != true)
                {
                    return TryResult.Fail<IReadOnlyCollection<IStrategyProvider>>();
                }

                // Every item from the converter is translated; an empty list gives a successful
                // empty collection.
                return resultConverter(result.Response)
                    .Select(_translator.ToDomain).ToList()
                    .ToTryResult<IReadOnlyCollection<IStrategyProvider>>();
            }
        }

        private ProtoJMStrategyProviderSearchReq CreateStrategyProviderSearchRequest(IStrategyProvidersFilterSettings filterSettings, int skip, int limit)
        {
            // Baseline for every search: minimum balance, a floor on all-time ROI, the broker name
            // from server parameters, and LastDealTimestamp set to server time minus 30 days, in
            // milliseconds since 1970.
            var request = new ProtoJMStrategyProviderSearchReq
            {
                Skip = skip,
                Limit = limit,
                Balance = MinimumStrategyProviderBalance,
                AllTimeRoi = new ProtoLongRange
                {
                    From = MinRoiValue
                },
                BrokerNameForIsolatedPlant = _serverParametersService.ImmutableSimplifiedBrokerName,
                LastDealTimestamp = _timeService.ServerUtcNow
                    .NotNull().Subtract(TimeSpanBuilder.Days(30)).GetTotalMillisecondsFrom1970()
            };

            // Sorting type and direction are mapped together into one proto sorting value.
            request.SearchSortingType = _strategyProvidersSearchTypeToProtoTypeConverter.GetProtoType(filterSettings.SortingType, filterSettings.SortDirection);
            // Search text without characters is sent as null, so no name filter is applied.
            request.StrategyProviderName = filterSettings.SearchText.HasChars() ? filterSettings.SearchText : null;
            // For All, Live stays unset; any other account type sets it to true only for Live.
            if (filterSettings.AccountType != StrategyProviderAccountType.All)
            {
                request.Live = filterSettings.AccountType == StrategyProviderAccountType.Live;
            }
            // Roi is assigned only when the conversion yields a range; otherwise the field stays
            // unset.
            var roi = filterSettings.Roi.ToProtoLongRange();
            if (roi != null)
            {
                request.Roi = roi;
            }
            request.TimeFrameRoi = filterSettings.RoiPeriod.ToProtoTimeFrameRoi();
            request.FollowersAmount = filterSettings.FollowersAmount.ToProtoIntRange();
            request.FundsInManagement = filterSettings.FundsInManagement.ToProtoLongRange();
            // All three fee ranges are always sent, and each bound is converted from a rate with
            // RateToPercent.
            request.CommissionRate = new ProtoIntRange
            {
                From = filterSettings.CommissionRateFrom.RateToPercent(),
                To = filterSettings.CommissionRateTo.RateToPercent()
            };
            request.ManagementFee = new ProtoIntRange
            {
                From = filterSettings.ManagementFeeFrom.RateToPercent(),
                To = filterSettings.ManagementFeeTo.RateToPercent()
            };
            request.PerformanceFee = new ProtoIntRange
            {
                From = filterSettings.PerformanceFeeFrom.RateToPercent(),
                To = filterSettings.PerformanceFeeTo.RateToPercent()
            };
            // For Any, ToTimestamp stays unset; otherwise it is server time minus the chosen age,
            // in milliseconds since 1970.
            if (filterSettings.Age != StrategyAge.Any)
            {
                request.ToTimestamp = _timeService.ServerUtcNow.NotNull().Subtract(filterSettings.Age.ToTimeSpan())
                    .GetTotalMillisecondsFrom1970();
            }
            return request;
        }

        public virtual void Dispose()
        {
            // Derived loaders that override Dispose call this base method so that pending loads
            // stop.
            _stopAllRequestsCancellationTokenSource.CancelAndDispose();
        }
    }
}
