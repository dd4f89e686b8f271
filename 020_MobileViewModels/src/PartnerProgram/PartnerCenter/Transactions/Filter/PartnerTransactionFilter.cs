/*
 * Keeps only transactions whose balance-change type counts as a partner type according to
 * IsPartnerChangeBalanceType; the filter holds no settings of its own.
 */
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trade;
using Common.ViewModels.Extensions;
using Core.Container;
using Core.Container.Attributes;
using System;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions.Filter
{
    [Export(InstanceKind.PerDependency, typeof(IPartnerTransactionFilter))]
    public class PartnerTransactionFilter : IPartnerTransactionFilter
    {
        public bool MatchesTheFilter(ITransaction transaction)
        {
            return transaction.ChangeBalanceType.IsPartnerChangeBalanceType();
        }

        public event Action Changed;
    }
}
