/*
 * Immutable snapshot of the blotter filter: item types to exclude, enabled and disabled trader
 * accounts, two alias lists and asset names. Partial updates never change an instance; the
 * translator builds a new one, taking each collection from the request or from the current filter.
 */
using System.Collections.Generic;
using Common.Domain.CId.Account;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Domain.Blotter.Filter
{
    public class BlotterFilter : IBlotterFilter
    {
        public BlotterFilter(
            IReadOnlyCollection<BlotterItemType> excludedTypes,
            IReadOnlyCollection<ICIdTraderAccount> enabledAccounts,
            IReadOnlyCollection<ICIdTraderAccount> disabledAccounts,
            IReadOnlyCollection<string> tradingCentralAliases,
            IReadOnlyCollection<string> autochartistAliases,
            IReadOnlyCollection<string> assetNames)
        {
            // Collections are stored as passed, with no null check and no copy, so each property
            // returns the caller's own collection.
            ExcludedTypes = excludedTypes;
            EnabledAccounts = enabledAccounts;
            DisabledAccounts = disabledAccounts;
            TradingCentralAliases = tradingCentralAliases;
            AutochartistAliases = autochartistAliases;
            AssetNames = assetNames;
        }

        public IReadOnlyCollection<BlotterItemType> ExcludedTypes { get; }
        public IReadOnlyCollection<ICIdTraderAccount> EnabledAccounts { get; }
        public IReadOnlyCollection<ICIdTraderAccount> DisabledAccounts { get; }
        public IReadOnlyCollection<string> TradingCentralAliases { get; }
        public IReadOnlyCollection<string> AutochartistAliases { get; }
        public IReadOnlyCollection<string> AssetNames { get; }
    }
}
