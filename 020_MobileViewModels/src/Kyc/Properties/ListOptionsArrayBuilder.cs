/*
 * Fluent builder that turns title and value pairs into list option view models through the
 * factory, keeping insertion order.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Kyc.Properties
{
	public class ListOptionsArrayBuilder<TValue>
	{
		private readonly IListOptionViewModelsFactory _listOptionViewModelsFactory;
		private readonly List<IListOptionViewModelWithValue<TValue>> _options = new List<IListOptionViewModelWithValue<TValue>>();

		public ListOptionsArrayBuilder(IListOptionViewModelsFactory listOptionViewModelsFactory) => 
			_listOptionViewModelsFactory = listOptionViewModelsFactory;

		public ListOptionsArrayBuilder<TValue> Add(string title, TValue value, bool isDisabled = false)
		{
			// Enabled options are shown in upper case and disabled ones keep their title as given;
			// for example, "Yes" becomes "YES" unless it is disabled.
			var displayText = isDisabled ? title : title.ToUpper();
			_options.Add(_listOptionViewModelsFactory.Create(displayText, value, isDisabled));
			return this;
		}

		public IListOptionViewModelWithValue<TValue>[] ToArray() => _options.ToArray();
	}
}
