/*
 * Read-only blotter filter settings: excluded item types, enabled and disabled trader accounts
 * held as two separate collections, two sets of string aliases, and asset names.
 */
using System.Collections.Generic;
using Common.Domain.CId.Account;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Domain.Blotter.Filter
{
	public interface IBlotterFilter
	{
		IReadOnlyCollection<BlotterItemType> ExcludedTypes { get; }
		IReadOnlyCollection<ICIdTraderAccount> EnabledAccounts { get; }
		IReadOnlyCollection<ICIdTraderAccount> DisabledAccounts { get; }
		IReadOnlyCollection<string> TradingCentralAliases { get; }
		IReadOnlyCollection<string> AutochartistAliases { get; }
        IReadOnlyCollection<string> AssetNames { get; }
    }
}
