/*
 * Presents one group of blotter filter options as a check-box tree node. The constructor wraps
 * each option in a child view model and exposes them as Items. It then subscribes to every
 * option's ValueChanged so the group's IsChecked follows its children. ToggleIsCheckedCommand sets
 * every option to the same value, and Dispose undoes the subscriptions and disposes the children,
 * the field and the command.
 */
using Common.ViewModels.Threading;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Blotter.Filter.Options;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Threading;
using System.Linq;

namespace Mobile.ViewModels.Blotter.Filter
{
	public class BlotterFilterGroupViewModel : ViewModel, ICheckBoxTreeGroupViewModel
	{
		private readonly IMobileThreadSafeField<bool?> _isChecked;
		private readonly ICheckBoxTreeItemViewModel[] _mainThreadOptions;
		private readonly IFilterOption[] _options;

		public BlotterFilterGroupViewModel(
			string title,
			IFilterOption[] options,
			IBlotterFilterOptionViewModelFactory optionViewModelFactory)
		{
			_options = options;
			Title = title;
			_mainThreadOptions = options.Select(optionViewModelFactory.Create).ToArray();

			Items = _mainThreadOptions.AsUIThreadCollection();

			ToggleIsCheckedCommand = new MobileRelayCommand(ToggleIsChecked);

			// The initial tri-state is calculated before any handler is attached, so the field
			// holds a correct value from the start rather than waiting for the first option
			// change.
			_isChecked = MobileThreadSafeFields.CreateMutable(this, CalculateValue(_options));
			_options.ForEach(option => { option.ValueChanged += OnGroupOptionValueChanged; });
		}

		public string Title { get; }

		public bool IsUpdating { get; }

		public bool? IsChecked
		{
			get => _isChecked.Get();
			private set => _isChecked.Set(value);
		}

		public UIThreadCollection<ICheckBoxTreeItemViewModel> Items { get; }

		public IMobileCommand ToggleIsCheckedCommand { get; }

		private void OnGroupOptionValueChanged()
		{
			IsChecked = CalculateValue(_options);
		}

		private void ToggleIsChecked()
		{
			// Toggling from unchecked or mixed (false or null) gives true, and only a fully
			// checked group turns everything off. For example, a mixed group of 2 on and 1 off
			// becomes 3 on.
			var newValue = IsChecked != true;
			foreach (var option in _options)
			{
				option.Value = newValue;
			}
		}

		/// <summary>
		/// Maps the options to a tri-state: none on gives false, some on gives null, all on gives
		/// true. For example, 2 of 3 on gives null; an empty array gives false because Any finds
		/// nothing.
		/// </summary>
		private static bool? CalculateValue(IFilterOption[] options)
		{
			if (!options.Any(option => option.Value))
				return false;

			if (!options.All(option => option.Value))
				return null;

			return true;
		}

		public void Dispose()
		{
			// Unsubscribing comes first so option changes raised during teardown no longer write
			// into the field being disposed.
			_options.ForEach(option => { option.ValueChanged -= OnGroupOptionValueChanged; });
			Items.Dispose();
			_mainThreadOptions.DisposeAll();
			_isChecked.Dispose();
			ToggleIsCheckedCommand.Dispose();
		}
	}
}
