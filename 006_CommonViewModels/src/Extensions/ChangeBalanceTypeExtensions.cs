/*
 * Tells whether a balance-change type counts as a partner type.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Trade;

namespace Common.ViewModels.Extensions;

public static class ChangeBalanceTypeExtensions
{
    /// <summary>
    /// Exactly two values count as partner types; every other ChangeBalanceType, including any
    /// added later, returns false.
    /// </summary>
    private static readonly IEnumerable<ChangeBalanceType> _partnerChangeBalanceTypes =
        new[] { ChangeBalanceType.BalanceDepositPartnerCommission, ChangeBalanceType.BalanceDepositPartnerSharedPercentageFromBroker };

    public static bool IsPartnerChangeBalanceType(this ChangeBalanceType changeBalanceType)
    {
        return _partnerChangeBalanceTypes.Contains(changeBalanceType);
    }
}
