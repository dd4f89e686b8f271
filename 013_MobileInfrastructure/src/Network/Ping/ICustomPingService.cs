/*
 * Pings each address a given number of times, with a timeout for each attempt and a cancellation
 * token, and returns a collection of ping results.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Network.Ping
{
	public interface ICustomPingService
    {
        Task<IReadOnlyCollection<CustomPingResult>> PingEachAsync(
            IEnumerable<string> addresses,
            int times,
            System.TimeSpan eachAttemptTimeout,
            IPublicCancellationToken publicCancellationToken);
    }
}
