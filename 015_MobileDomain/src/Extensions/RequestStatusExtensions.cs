/*
 * Returns a task that waits until the status reader reaches FollowersRequestsAllowed, using the
 * system cancellation token held by the given public token.
 */
using Mobile.Domain.Copy;
using Core.Framework.Extension.Cancellation;
using System.Threading.Tasks;

namespace Mobile.Domain.Extensions
{
    public static class RequestStatusExtensions
    {
        public static Task FollowersRequestsAllowedAsync(
            this ICopyAvailableRequestsStatusReader statusReader,
            IPublicCancellationToken publicCancellationToken)
        {
            return AsyncRequestStatusSubscription.WaitForStatus(statusReader, AvailableStatus.FollowersRequestsAllowed, publicCancellationToken.SystemThreadingToken);
        }
    }
}
