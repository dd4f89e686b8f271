/*
 * Fetches day statistics for one symbol over a period, asynchronously and cancellably, and also
 * reports readiness.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Time;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.Statistic
{
    public interface ISymbolDayStatisticRepository : IReadyStatusProvider
    {
        Task<ISymbolDayStatistic[]> GetStatisticAsync(IPeriod period, long symbolId, IPublicCancellationToken cancellationToken);
    }
}
