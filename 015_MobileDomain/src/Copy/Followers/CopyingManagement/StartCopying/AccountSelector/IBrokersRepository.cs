/*
 * Exposes broker account selector items along with readiness status.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    public interface IBrokersRepository : IReadyStatusProvider
    {
        IRepositoryItems<BrokerAccountSelectorItem> Items { get; }
    }
}
