/*
 * Creates filter options bound to a mutable filter. There is one for a set of item types, one for
 * all aliases of an item type, one for a single alias and one for a trading account.
 */
using Common.Domain.CId.Account;
using Common.Domain.Symbols;
using Mobile.Domain.Blotter.Events;

namespace Mobile.ViewModels.Blotter.Filter.Options;

public interface IFilterOptionFactory
{
	/// <summary>
	/// Item types are params, so any number of them can share one option.
	/// </summary>
	IFilterOption CreateTypeOption(IMutableFilter filter, string title, params BlotterItemType[] itemTypes);
	IFilterOption CreateSymbolAliasesOption(IMutableFilter filter, string title, BlotterItemType itemType);
	IFilterOption CreateSymbolAliasOption(IMutableFilter filter, SymbolAlias symbolAlias, BlotterItemType itemType);
	IFilterOption CreateAccountOption(IMutableFilter filter, ICIdTraderAccount tradingAccount);
}
