/*
 * Describes a partial change to the blotter filter. A collection left null means the current
 * filter's value is kept; a non-null collection, even an empty one, replaces it. Every parameter
 * defaults to null, since default for a reference type is null, so callers can name only the
 * fields they change. UpdateAccountsInBlotterFilterService, for example, sets only the enabled and
 * disabled accounts.
 */
using System.Collections.Generic;
using Common.Domain.CId.Account;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Domain.Blotter.Filter.Update
{
    public class PartialUpdateFilterRequest : IPartialUpdateFilterRequest
    {
        public PartialUpdateFilterRequest(
            IReadOnlyCollection<BlotterItemType> excludedTypes = null,
            IReadOnlyCollection<ICIdTraderAccount> enabledAccounts = default,
            IReadOnlyCollection<ICIdTraderAccount> disabledAccounts = default,
            IReadOnlyCollection<string> tradingCentralAliases = default,
            IReadOnlyCollection<string> autochartistAliases = null,
            IReadOnlyCollection<string> assetNames = null)
        {
            AssetNames = assetNames;
            ExcludedTypes = excludedTypes;
            AutochartistAliases = autochartistAliases;
            TradingCentralAliases = tradingCentralAliases;
            EnabledAccounts = enabledAccounts;
            DisabledAccounts = disabledAccounts;
        }

        public IReadOnlyCollection<ICIdTraderAccount> EnabledAccounts { get; }
        public IReadOnlyCollection<ICIdTraderAccount> DisabledAccounts { get; }
        public IReadOnlyCollection<string> TradingCentralAliases { get; }
        public IReadOnlyCollection<BlotterItemType> ExcludedTypes { get; }
        public IReadOnlyCollection<string> AssetNames { get; }
        public IReadOnlyCollection<string> AutochartistAliases { get; }
    }
}
