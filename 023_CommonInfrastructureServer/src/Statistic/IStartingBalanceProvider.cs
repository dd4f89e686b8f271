/*
 * Exposes a decimal starting balance alongside ready status.
 */
using Common.Domain.Application.Ready;

namespace Common.Infrastructure.Server.Statistic
{
    public interface IStartingBalanceProvider : IReadyStatusProvider
    {
        decimal StartingBalance { get; }
    }
}
