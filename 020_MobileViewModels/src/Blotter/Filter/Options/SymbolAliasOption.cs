/*
 * Filter option for one symbol alias within one item type. It stores no value of its own: the
 * getter and setter go straight to the filter. The title is the alias name.
 */
using System;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Blotter.Events;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Blotter.Filter.Options
{
	public class SymbolAliasOption : IFilterOption
	{
		private readonly IMutableFilter _filter;
		private readonly BlotterItemType _itemType;
		private readonly SymbolAlias _symbolAlias;

		public SymbolAliasOption(IMutableFilter filter, SymbolAlias symbolAlias, BlotterItemType itemType)
		{
			_filter = filter;
			_symbolAlias = symbolAlias;
			_itemType = itemType;
			Title = symbolAlias.Name;
		}

		public string Title { get; }

		public bool Value
		{
			get { return _filter.GetSymbolAliasValue(_itemType, _symbolAlias); }

			set
			{
				// Compares against the filter's current value, so setting an equal value neither
				// writes to the filter nor raises ValueChanged.
				if (Value == value) return;

				_filter.SetSymbolAliasValue(_itemType, _symbolAlias, value);

				ValueChanged.Raise();
			}
		}

		public event Action ValueChanged;
	}
}
