/*
 * One switch covering one or more item types. Reading asks the filter for the combined value of
 * all of them. Writing sets them together and raises ValueChanged only when the value actually
 * changes.
 */
using System;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Blotter.Events;

namespace Mobile.ViewModels.Blotter.Filter.Options
{
	public class TypeFilterOption : IFilterOption
	{
		private readonly IMutableFilter _filter;
		private readonly BlotterItemType[] _itemTypes;

		public TypeFilterOption(IMutableFilter filter, string title, params BlotterItemType[] itemTypes)
		{
			_filter = filter;
			_itemTypes = itemTypes;
			Title = title;
		}

		public string Title { get; }

		public bool Value
		{
			get { return _filter.GetTypeOptionValue(_itemTypes); }

			set
			{
				// Setting an equal value leaves the filter untouched and raises no event.
				if (Value == value) return;

				_filter.SetTypeOptionValue(_itemTypes, value);

				ValueChanged.Raise();
			}
		}

		public event Action ValueChanged;
	}
}
