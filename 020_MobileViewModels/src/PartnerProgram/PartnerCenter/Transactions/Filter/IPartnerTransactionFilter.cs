/*
 * Repository items filter over ITransaction that adds no members to IRepositoryItemsFilter.
 */
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trade;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions.Filter
{
    public interface IPartnerTransactionFilter : IRepositoryItemsFilter<ITransaction>
    {
    }
}
