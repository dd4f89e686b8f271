/*
 * Serializes partial filter updates. Each request is queued with its own TaskCompletionSource, and
 * the caller gets that task. A single drain loop, started only when none is running, takes items
 * in order. It merges each request with the repository's current filter through the translator and
 * awaits the repository update before taking the next item, so only one repository update runs at
 * a time. Readiness is passed through from the filter repository by the wrapper base.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Blotter.Filter.Update
{
    [Export(InstanceKind.Single, typeof(IBlotterFilterPartialUpdateService))]
    public class BlotterFilterPartialUpdateService : ReadyStatusWrapper, IBlotterFilterPartialUpdateService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("BlotterFilterPartialUpdateService");

        private readonly IBlotterFilterRepository _filterRepository;
        private readonly IPartialUpdateRequestToBlotterFilterTranslator _filterTranslator;
        /// <summary>
        /// True while the drain loop runs; it stops a second loop from starting over the same
        /// queue.
        /// </summary>
        private bool _processingRequest;
        private readonly Queue<UpdateFilterQueueItem> _queue = new Queue<UpdateFilterQueueItem>();

        public BlotterFilterPartialUpdateService(
            IBlotterFilterRepository filterRepository,
            IPartialUpdateRequestToBlotterFilterTranslator filterTranslator) : base(filterRepository)
        {
            _filterRepository = filterRepository;
            _filterTranslator = filterTranslator;
        }

        public Task<bool> UpdateFilterAsync(IPartialUpdateFilterRequest request, IPublicCancellationToken cancellationToken)
        {
            var queueItem = new UpdateFilterQueueItem(request, cancellationToken);

            _queue.Enqueue(queueItem);

            if (!_processingRequest)
            {
                TryToSendNextRequest();
            }

            return queueItem.TaskCompletionSource.Task;
        }

        /// <summary>
        /// Items enqueued while an update is awaited are picked up by this same loop, which runs
        /// until the queue is empty.
        /// </summary>
        private async void TryToSendNextRequest()
        {
            _processingRequest = true;

            while (_queue.Count > 0)
            {
                var queueItem = _queue.Dequeue();

                var taskCompletionSource = queueItem.TaskCompletionSource;

                // A request cancelled before its turn completes with false and never reaches the
                // repository.
                if (queueItem.CancellationToken.IsCanceled)
                {
                    taskCompletionSource.SetResult(false);
                    continue;
                }

                // Logging only; execution continues into the translator either way.
                if (_filterRepository.Filter == null)
                {
                    _logger.Info($"_filterRepository.Filter == null: {_filterRepository.Filter == null}");
                    _logger.Info($"_filterRepository.IsReady == null: {_filterRepository.IsReady}");
                }

                // Request fields left null fall back to the current filter's values.
                var newFilter = _filterTranslator.ToFilter(queueItem.Request, _filterRepository.Filter);

                try
                {
                    var updateFilterResult = await _filterRepository.UpdateFilterAsync(newFilter, queueItem.CancellationToken);
                    taskCompletionSource.SetResult(updateFilterResult);
                }
                catch (System.Exception ex)
                {
                    // A repository exception goes to the waiting caller's task instead of ending
                    // the loop, so later items still run.
                    taskCompletionSource.SetException(ex);
                }
            }

            _processingRequest = false;
        }
    }
}
