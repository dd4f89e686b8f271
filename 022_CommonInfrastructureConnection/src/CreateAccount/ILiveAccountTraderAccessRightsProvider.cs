/*
 * Provides the trader access rights for live accounts, together with extended readiness status.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Traders;

namespace Common.Infrastructure.Connection.CreateAccount
{
    public interface ILiveAccountTraderAccessRightsProvider : IReadyStatusProviderExtended
    {
        TraderAccessRights TraderAccessRights { get; }
    }
}
