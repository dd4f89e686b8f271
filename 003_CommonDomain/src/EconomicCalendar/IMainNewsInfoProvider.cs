/*
 * Asynchronously gets one economic event for a symbol; the call is cancellable through the
 * framework token, and the provider reports readiness.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.EconomicCalendar
{
    public interface IMainNewsInfoProvider : IReadyStatusProviderExtended
    {
        Task<IEconomicEventInfo> GetAsync(ISymbol symbolModel, IPublicCancellationToken cancellationToken);
    }
}
