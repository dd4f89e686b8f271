/*
 * Pings one address a given number of times, with a timeout for each attempt and a cancellation
 * token, and returns a single result.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Network.Ping
{
	public interface IPingApiWrapper
    {
        Task<CustomPingResult> PingAddressAsync(
            string address,
            int times,
            System.TimeSpan eachAttemptTimeout,
            IPublicCancellationToken publicCancellationToken);
    }
}
