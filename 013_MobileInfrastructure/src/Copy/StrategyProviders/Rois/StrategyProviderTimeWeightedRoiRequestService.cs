/*
 * Queues time-weighted ROI requests for strategy providers and serves them in batches that share
 * one ROI period. LoadRoiAsync records a request context and schedules processing;
 * ScheduleProcessing posts at most one low-priority main-thread job at a time, guarded by a flag.
 * That job takes every queued context with the first context's period, waits for readiness, builds
 * one request with distinct provider ids and a start time, sends it, and completes each context's
 * task with ROIs sorted by timestamp, an empty array, or null on failure. Every path that does not
 * end in disposal clears the flag and schedules again, so batches run one after another until the
 * queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Tasks;
using Common.Domain.Extensions;
using Common.Domain.Time;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Core.Framework.Extension.Time;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Roi;
using Mobile.Infrastructure.Translators;
using Mobile.ViewModels.Extensions;

namespace Mobile.Infrastructure.Copy.StrategyProviders.Rois
{
    [Export(InstanceKind.Single, "Copy", typeof(IStrategyProviderTimeWeightedRoiRequestService))]
    public class StrategyProviderTimeWeightedRoiRequestService : ReadyStatusProviderBase,
                                                                 IStrategyProviderTimeWeightedRoiRequestService
    {
        #region Fields

        private readonly ICopyAvailableRequestsStatusService _copyAvailableRequestsStatusService;
        private readonly ICopyCommunicator _copyCommunicator;
        /// <summary>
        /// Token for the whole lifetime of the instance; it is cancelled in Dispose and stops
        /// waiting, sending and the pending dispatcher job.
        /// </summary>
        private readonly CancellationToken _instanceCancellationToken;

        private readonly CancellationTokenSource _instanceCancellationTokenSource;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        /// <summary>
        /// Pending requests in arrival order; a context is removed only when its batch is taken for
        /// processing.
        /// </summary>
        private readonly List<StrategyProviderRoiRequestContext> _requestContexts =
            new List<StrategyProviderRoiRequestContext>();

        private readonly IStrategyProviderTimeWeightedRoiTranslator _roiTranslator;
        private readonly ITimeService _timeService;
        /// <summary>
        /// True from the moment a job is posted until its batch finishes, which keeps batches
        /// running one at a time.
        /// </summary>
        private bool _isProcessingAlreadyScheduled;

        #endregion Fields

        #region Constructors

        public StrategyProviderTimeWeightedRoiRequestService(ICopyCommunicator copyCommunicator,
                                                             IStrategyProviderTimeWeightedRoiTranslator roiTranslator,
                                                             ICopyAvailableRequestsStatusService
                                                                 copyAvailableRequestsStatusService,
                                                             IMainThreadDispatcher mainThreadDispatcher,
                                                             ITimeService timeService)
            : base(ThreadKind.Main)
        {
            _copyCommunicator = copyCommunicator;
            _roiTranslator = roiTranslator;
            _copyAvailableRequestsStatusService = copyAvailableRequestsStatusService;
            _mainThreadDispatcher = mainThreadDispatcher;
            _timeService = timeService;

            _instanceCancellationTokenSource = new CancellationTokenSource();
            _instanceCancellationToken = _instanceCancellationTokenSource.Token;

            _timeService.IsReadyChanged += UpdateIsReady;
            _copyAvailableRequestsStatusService.StatusChanged += UpdateIsReady;
            UpdateIsReady();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Exposes the pending queue within the assembly without offering a way to change it.
        /// </summary>
        internal IEnumerable<StrategyProviderRoiRequestContext> RequestContextsInternal => _requestContexts;

        #endregion Properties

        #region Methods

        public Task<ITimeWeightedRoi[]> LoadRoiAsync(IStrategyProvider strategyProvider,
                                                     StrategyRoiPeriod strategyRoiPeriod,
                                                     CancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();

            var requestContext = new StrategyProviderRoiRequestContext(strategyProvider.Id, strategyRoiPeriod,
                                                                       strategyProvider.Details
                                                                                       ?.TraderRegistrationUtcTime);

            // Cancelling the caller's token completes the task with null, but the context stays
            // queued; its later TrySetResult then has no effect.
            cancellationToken.Register(() => { requestContext.TaskCompletionSource.TrySetResult(null); });

            _requestContexts.Add(requestContext);
            ScheduleProcessing();

            // Resolves to the provider's ROIs, to an empty array when the response had none for
            // it, or to null on failure or cancellation.
            return requestContext.TaskCompletionSource.Task;
        }

        public void Dispose()
        {
            _timeService.IsReadyChanged -= UpdateIsReady;
            _copyAvailableRequestsStatusService.StatusChanged -= UpdateIsReady;

            // Cancels before failing the queue, so a batch still in flight takes its cancellation
            // path instead of starting another pass.
            _instanceCancellationTokenSource.CancelAndDispose();

            FailRequests(_requestContexts);
        }

        private static void ApplyResultsAndFinishRequests(
            IEnumerable<StrategyProviderRoiRequestContext> requestContextsWithSameRange,
            IDictionary<long, ITimeWeightedRoi[]> translatedRois)
        {
            foreach (StrategyProviderRoiRequestContext requestContext in requestContextsWithSameRange)
            {
                // A provider missing from the response gets an empty array, which tells "no data"
                // apart from the null used for failure.
                if (!translatedRois.TryGetValue(requestContext.StrategyProviderId, out var rois))
                {
                    rois = new ITimeWeightedRoi[0];
                }

                requestContext.TaskCompletionSource.TrySetResult(rois);
            }
        }

        private static DateTime GetFromDateTimeForAllStatisticPeriod(
            IEnumerable<StrategyProviderRoiRequestContext> requestsContexts)
        {
            // Nulls are dropped before Min, and Min would throw on an empty sequence;
            // CreateRequest calls this only after checking that at least one context has a
            // registration time.
            return requestsContexts
                  .Select(c => c.TraderRegistrationUtcDateTime)
                  .Where(dt => dt.HasValue)
                  .Select(dt => dt.Value)
                  .Min();
        }

        private static void FailRequests(IEnumerable<StrategyProviderRoiRequestContext> requestContexts)
        {
            requestContexts.Select(context => context.TaskCompletionSource)
                           .ForEach(completionSource => completionSource.TrySetResult(null));
        }

        private ProtoJMTWRoiByProviderReq CreateRequest(
            StrategyProviderRoiRequestContext[] requestsContexts)
        {
            // Without server time no start can be computed, and the null return makes Process fail
            // this batch.
            if (!_timeService.ServerUtcNow.HasValue)
            {
                return null;
            }

            // GetRequestsToProcess puts only one period into a batch, so the first context's
            // period holds for all of them.
            StrategyProviderRoiRequestContext firstContext = requestsContexts.First();

            // Without any registration time no start can be computed for this period either.
            if (firstContext.StrategyRoiPeriod == StrategyRoiPeriod.All &&
                !requestsContexts.Any(c => c.TraderRegistrationUtcDateTime.HasValue))
            {
                return null;
            }

            // For a fixed period the start is server time minus the period's span; for All it is
            // the earliest trader registration in the batch.
            DateTime fromDateTime = firstContext.StrategyRoiPeriod == StrategyRoiPeriod.All
                ? GetFromDateTimeForAllStatisticPeriod(requestsContexts)
                : _timeService.ServerUtcNow.Value.Subtract(firstContext.StrategyRoiPeriod.ToTimeSpan());

            IEnumerable<long> strategyProviderIds =
                requestsContexts.Select(item => item.StrategyProviderId).Distinct();

            return new ProtoJMTWRoiByProviderReq
            {
                FromTimestamp = fromDateTime.Date.GetTotalMillisecondsFrom1970(),
                StrategyProviderId = strategyProviderIds.ToArray()
            };
        }

        private StrategyProviderRoiRequestContext[] GetRequestsToProcess()
        {
            // First needs a non-empty queue; the job is only posted while the queue has items, and
            // only one job runs at a time.
            StrategyProviderRoiRequestContext strategyProviderRoiRequestContext =
                _requestContexts.First();

            StrategyRoiPeriod strategyRoiPeriod = strategyProviderRoiRequestContext.StrategyRoiPeriod;

            // For a queue [A: Month, B: Year, C: Month], A and C form this batch and B waits for
            // the next pass.
            StrategyProviderRoiRequestContext[] requestsToProcess =
                _requestContexts.Where(c => c.StrategyRoiPeriod == strategyRoiPeriod).ToArray();

            // Taking the batch out of the queue keeps a later pass from handling the same contexts
            // again.
            _requestContexts.RemoveRange(requestsToProcess);

            return requestsToProcess;
        }

        /// <summary>
        /// Started without awaiting from the dispatcher job; results reach callers only through
        /// each context's completion source.
        /// </summary>
        private async void Process(StrategyProviderRoiRequestContext[] requestContextsWithSameStatisticPeriod)
        {
            ThreadAssert.IsMain();

            // Waits until the time service is ready and requests are not disabled; the instance
            // token ends the wait on Dispose.
            await this.ReadyAsync(_instanceCancellationToken).HandleCancellation();

            // After Dispose the flag is left set, so no further batch gets scheduled.
            if (_instanceCancellationToken.IsCancellationRequested)
            {
                FailRequests(requestContextsWithSameStatisticPeriod);
                return;
            }

            ProtoJMTWRoiByProviderReq request = CreateRequest(requestContextsWithSameStatisticPeriod);
            if (request == null)
            {
                FailRequests(requestContextsWithSameStatisticPeriod);
                // The flag is cleared before scheduling so that the next batch, possibly with
                // another period, can be posted.
                _isProcessingAlreadyScheduled = false;
                ScheduleProcessing();
                return;
            }

            RequestResult<ProtoJMTWRoiByProviderRes> result =
                await _copyCommunicator.SendRequestAsTask<ProtoJMTWRoiByProviderRes>(request,
                                                                                     _instanceCancellationToken)
                                       .HandleCancellation();

            // result?.Succeed != true covers both a missing result and a failed one.
            if (_instanceCancellationToken.IsCancellationRequested || result?.Succeed != true)
            {
                FailRequests(requestContextsWithSameStatisticPeriod);
                if (!_instanceCancellationToken.IsCancellationRequested)
                {
                    _isProcessingAlreadyScheduled = false;
                    ScheduleProcessing();
                }

                return;
            }

            IDictionary<long, ITimeWeightedRoi[]> translatedRois = TranslateResponse(result.Response);

            ApplyResultsAndFinishRequests(requestContextsWithSameStatisticPeriod, translatedRois);

            // Reported only after a successful response, never after a failed or cancelled batch.
            _copyAvailableRequestsStatusService.SetRoiLoaded();

            _isProcessingAlreadyScheduled = false;

            ScheduleProcessing();
        }

        private void ScheduleProcessing()
        {
            ThreadAssert.IsMain();

            // Returning while a job is pending is what keeps a second batch from starting
            // alongside the first.
            if (_requestContexts.IsEmpty() || _isProcessingAlreadyScheduled)
            {
                return;
            }

            // The batch is picked when the job runs, not when it is posted, so contexts added in
            // between join it if their period matches.
            _mainThreadDispatcher.ExecuteAsync(() =>
            {
                StrategyProviderRoiRequestContext[] requestsToProcess = GetRequestsToProcess();

                Process(requestsToProcess);
            }, DispatcherPriority.Low, _instanceCancellationToken);

            // Setting the flag after posting leaves no gap, because the posted job runs later on
            // this same main thread.
            _isProcessingAlreadyScheduled = true;
        }

        private IDictionary<long, ITimeWeightedRoi[]> TranslateResponse(
            ProtoJMTWRoiByProviderRes response)
        {
            // Groups the ROI entries by provider and sorts each group by ascending timestamp
            // before translating it.
            return response.Roi
                           .GroupBy(r => r.StrategyProviderId)
                           .Select(group =>
                                       new
                                       {
                                           StrategyProviderId = group.Key,
                                           Rois = group.OrderBy(provider => provider.Timestamp)
                                                       .Select(_roiTranslator.ToDomain)
                                                       .ToArray()
                                       })
                           .ToDictionary(pair => pair.StrategyProviderId, pair => pair.Rois);
        }

        private void UpdateIsReady()
        {
            // Also called on each status change, so IsReady drops as soon as requests are disabled
            // or the time service stops being ready.
            IsReady = _timeService.IsReady && _copyAvailableRequestsStatusService.Status != AvailableStatus.RequestsDisabled;
        }

        #endregion Methods
    }
}
