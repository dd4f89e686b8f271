/*
 * Registers one shared repository of bonus transactions under both its own interface and the
 * generic frontend repository interface; all storage behaviour comes from the server repository
 * base over the given items container.
 */
using Common.Domain.Bonuses;
using Common.Domain.Repositories;
using Common.Infrastructure.Server.Repositories.Deals;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Repositories.Bonuses
{
    [Export(InstanceKind.Single, typeof(IBonusTransactionRepository), typeof(IFrontendRepository<IBonusTransaction>))]
    public class BonusTransactionRepository : ServerRepository<IBonusTransaction>, IBonusTransactionRepository
    {
        public BonusTransactionRepository(IRepositoryItemsContainer<IBonusTransaction> itemsContainer) : base(itemsContainer)
        {
        }
    }
}
