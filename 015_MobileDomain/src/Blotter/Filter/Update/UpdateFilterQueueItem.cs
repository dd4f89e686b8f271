/*
 * Pairs a queued partial update request with its cancellation token and a TaskCompletionSource.
 * Its task is returned to the caller and completed by the drain loop in
 * BlotterFilterPartialUpdateService.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Blotter.Filter.Update
{
    internal class UpdateFilterQueueItem
    {
        public IPartialUpdateFilterRequest Request { get; }
        public IPublicCancellationToken CancellationToken { get; }
        public TaskCompletionSource<bool> TaskCompletionSource { get; } = new TaskCompletionSource<bool>();

        public UpdateFilterQueueItem(IPartialUpdateFilterRequest request, IPublicCancellationToken cancellationToken)
        {
            Request = request;
            CancellationToken = cancellationToken;
        }
    }
}
