/*
 * Declares an asynchronous service, with extended ready status, that applies a nullable equity
 * threshold to a follower and reports the outcome as a result with one of the codes listed below.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public interface ISetEquityStopLossService : IReadyStatusProviderExtended
    {
        Task<SetEquityThresholdResult> SetAsync(decimal? equityValue, IFollower follower, IPublicCancellationToken cancellationToken);
    }

    /// <summary>
    /// Codes take declaration order starting at 0, so an unset SetEquityThresholdResultCode reads
    /// as SetSuccessfully, not UnknownError.
    /// </summary>
    public enum SetEquityThresholdResultCode
    {
        SetSuccessfully,
        RemovedSuccessfully,
        InvalidEquityThreshold,
        UnknownError,
    }
}
