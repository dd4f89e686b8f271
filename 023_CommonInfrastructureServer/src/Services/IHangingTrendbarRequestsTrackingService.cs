/*
 * Pairs a start call with a completion call, both keyed by symbol id and command id.
 */
namespace Common.Infrastructure.Server.Services
{
    public interface IHangingTrendbarRequestsTrackingService
    {
        void OnRequestedStarted(long symbolId, string cmdId);
        void OnRequestCompleted(long symbolId, string cmdId);
    }
}
