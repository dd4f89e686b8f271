/*
 * Exposes the current ITradingAccountInfo together with Ready and NotReady events.
 */
using Common.Domain.Application.Ready;

namespace Common.Domain.Account
{
    public interface ITradingAccountInfoRepository : IReadyStatusProviderExtended
    {
        ITradingAccountInfo TradingAccountInfo { get; }
    }
}
