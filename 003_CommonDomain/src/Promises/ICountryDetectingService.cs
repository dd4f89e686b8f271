/*
 * Detects a country separately for live and demo accounts; each call returns a promise of the
 * result and accepts a cancellation token.
 */
using System.Threading;

namespace Common.Domain.Promises
{
    public interface ICountryDetectingService
    {
        IPromise<DetectCountryResult> DetectCountryForLiveAccountAsync(CancellationToken cancellationToken);

        IPromise<DetectCountryResult> DetectCountryForDemoAccountAsync(CancellationToken cancellationToken);
    }
}
