/*
 * Type option for a single item type that also keeps that type in ItemType.
 */
using Mobile.Domain.Blotter.Events;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Blotter.Filter.Options
{
	public class SymbolAliasesOption : TypeFilterOption
	{
		public SymbolAliasesOption(IMutableFilter filter, string title, BlotterItemType itemType)
			: base(filter, title, itemType)
		{
			ItemType = itemType;
		}

		public BlotterItemType ItemType { get; }
	}
}
