/*
 * Editable blotter filter. It lists excluded item types, enabled and disabled accounts, an ordered
 * account list and two collections of symbol aliases. Values are read and written per group of
 * item types, per item type and alias, and per account login, and a Changed event without
 * arguments reports edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.Symbols;
using Mobile.Domain.Blotter.Events;

namespace Mobile.ViewModels.Blotter.Filter;

public interface IMutableFilter
{
	IReadOnlyList<BlotterItemType> ExcludedTypes { get; }
	IReadOnlyList<ICIdTraderAccount> EnabledAccounts { get; }
	IReadOnlyList<ICIdTraderAccount> DisabledAccounts { get; }
	IOrderedEnumerable<ICIdTraderAccount> FilterAccounts { get; }
	IReadOnlyCollection<string> TradingCentralAliases { get; }
	IReadOnlyCollection<string> AutochartistAliases { get; }
	/// <summary>
	/// Takes a group of item types, so one option can stand for several types at once.
	/// </summary>
	bool GetTypeOptionValue(IEnumerable<BlotterItemType> itemTypes);
	void SetTypeOptionValue(IEnumerable<BlotterItemType> itemTypes, bool value);
	bool GetSymbolAliasValue(BlotterItemType itemType, SymbolAlias symbolAlias);
	void SetSymbolAliasValue(BlotterItemType itemType, SymbolAlias symbolAlias, bool value);
	event Action Changed;
	/// <summary>
	/// Accounts are addressed here by login number, not by account object.
	/// </summary>
	bool GetAccountEnability(long login);
	void SetAccountEnability(long login, bool value);
}
