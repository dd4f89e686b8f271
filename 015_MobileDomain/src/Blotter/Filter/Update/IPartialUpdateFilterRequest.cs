/*
 * Carries the same six collections as IBlotterFilter, in a different order, as input for a partial
 * filter update. IPartialUpdateRequestToBlotterFilterTranslator combines it with the current
 * filter to produce a full IBlotterFilter.
 */
using System.Collections.Generic;
using Common.Domain.CId.Account;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Domain.Blotter.Filter.Update
{
    public interface IPartialUpdateFilterRequest
    {
        IReadOnlyCollection<ICIdTraderAccount> EnabledAccounts { get; }
        IReadOnlyCollection<ICIdTraderAccount> DisabledAccounts { get; }
        IReadOnlyCollection<string> TradingCentralAliases { get; }
        IReadOnlyCollection<string> AutochartistAliases { get; }
        IReadOnlyCollection<BlotterItemType> ExcludedTypes { get; }
        IReadOnlyCollection<string> AssetNames { get; }
    }
}
