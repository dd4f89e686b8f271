/*
 * Creates the option objects for the blotter filter, one method per option kind, each bound to the
 * mutable filter it is given. Options built over the same filter read and write that filter's
 * state, so they see each other's changes. The container keeps a single instance of this factory.
 */
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Events;
using Common.Domain.CId.Account;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Blotter.Filter.Options
{
	[Export(InstanceKind.Single, typeof(IFilterOptionFactory))]
	public class FilterOptionFactory : IFilterOptionFactory
	{
		public IFilterOption CreateTypeOption(IMutableFilter filter, string title, params BlotterItemType[] itemTypes)
		{
			return new TypeFilterOption(filter, title, itemTypes);
		}

		/// <summary>
		/// Builds a type option over the one item type that also keeps that type in its ItemType
		/// property.
		/// </summary>
		public IFilterOption CreateSymbolAliasesOption(IMutableFilter filter, string title, BlotterItemType itemType)
		{
			return new SymbolAliasesOption(filter, title, itemType);
		}

		public IFilterOption CreateSymbolAliasOption(IMutableFilter filter, SymbolAlias symbolAlias, BlotterItemType itemType)
		{
			return new SymbolAliasOption(filter, symbolAlias, itemType);
		}

		public IFilterOption CreateAccountOption(IMutableFilter filter, ICIdTraderAccount tradingAccount)
		{
			return new AccountFilterOption(filter, tradingAccount);
		}
	}
}
