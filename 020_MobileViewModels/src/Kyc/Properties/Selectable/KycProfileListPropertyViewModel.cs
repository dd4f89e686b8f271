/*
 * Single-choice KYC property with a fixed options array. The selection starts as the option whose
 * value equals the adapter's stored value; when none matches, it starts as the first option, and
 * that value is also written back to the adapter. Each later selection is pushed into the adapter,
 * clears the warning and raises Changed. Validation errors stay hidden until the user has picked
 * something, while IsDefaultValueValid records whether the starting selection passes validation.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ViewModels.Threading;
using Common.ViewModels.Validation;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Selectable
{
	public class KycProfileListPropertyViewModel<TValue>
		: KycProfilePropertyViewModelBase<TValue>, IKycProfileListPropertyViewModel<TValue>
	{
		private readonly IKycProfileValueAdapter<TValue> _kycProfileValueAdapter;
		private readonly IListOptionViewModelWithValue<TValue>[] _options;
		private readonly ICalculatedField<TValue> _selectedValue;
		private readonly IMobileThreadSafeField<IListOptionViewModelWithValue<TValue>> _selectedWithValue;
		private bool _isDirty;

		public KycProfileListPropertyViewModel(string title,
			int? groupId,
			IKycProfileValueAdapter<TValue> kycProfileValueAdapter,
			IListOptionViewModelWithValue<TValue>[] options,
			IAbstractValidator validator,
			TitleStyle titleStyle,
			bool isCommonPropertyDataProvider)
			: base(title, groupId, kycProfileValueAdapter, validator, titleStyle, isCommonPropertyDataProvider: isCommonPropertyDataProvider)
		{
			_kycProfileValueAdapter = kycProfileValueAdapter;
			_options = options;
			// Needs _kycProfileValueAdapter and _options assigned first, since computing the
			// default reads both.
			_selectedWithValue = MobileThreadSafeFields.CreateMutable(
				this,
				GetValidatedDefaultValue(),
				OnSelectedChanged);
			// Created after _selectedWithValue because its getter reads that field.
			_selectedValue = CalculatedFields.CreateCalculatedField(this, nameof(SelectedValue), () => _selectedWithValue.Get().Value);

			// Calls the base GetErrors directly, skipping the override that returns no errors
			// while not dirty, so the default selection is really validated.
			IsDefaultValueValid = !base.GetErrors().HasAny;
		}

		public IEnumerable<IListOptionViewModel> Options => _options;

		public IListOptionViewModel Selected
		{
			get => _selectedWithValue.Get();
			set
			{
				// Marked dirty before the value is set, so any validation triggered by the change
				// already gets past the empty-errors shortcut in GetErrors.
				_isDirty = true;
				// The value must be an option of this TValue type, otherwise the cast throws.
				_selectedWithValue.Set((IListOptionViewModelWithValue<TValue>)value);
			}
		}

		public object SelectedObject => _selectedValue.Value;
		public TValue SelectedValue => _selectedValue.Value;

		public override void Refresh() => _selectedWithValue.Set(GetValidatedDefaultValue(), NameOfValueProperty());

		public override bool IsDirty => _isDirty;
		public override bool IsDefaultValueValid { get; }

		private IListOptionViewModelWithValue<TValue> GetValidatedDefaultValue()
		{
			var option = TryFindOptionMatchingAdapterValue();
			option = ValidateOption(option);
			return option;
		}

		private IListOptionViewModelWithValue<TValue> TryFindOptionMatchingAdapterValue() => _options.FirstOrDefault(value => Equals(value.Value, _kycProfileValueAdapter.Value));

	    private IListOptionViewModelWithValue<TValue> ValidateOption(IListOptionViewModelWithValue<TValue> newOption)
		{
			if (newOption != null)
				return newOption;

			// Requires a non-empty options array; First throws on an empty one.
			newOption = _options.First();
			_kycProfileValueAdapter.Value = newOption.Value;
			return newOption;
		}

		private void OnSelectedChanged(IListOptionViewModelWithValue<TValue> latestValue)
		{
			_kycProfileValueAdapter.Value = latestValue.Value;
			_selectedValue.Refresh();
			SetValueChanged();
			RaiseChanged();
		}

		protected override IErrors GetErrors()
		{
			if (!_isDirty)
				return Mobile.ViewModels.Validation.Errors.Empty();
			
			return base.GetErrors();
		}

		protected override string NameOfValueProperty() => nameof(SelectedValue);

		public override void Dispose()
		{
			_selectedWithValue.Dispose();
			base.Dispose();
		}
	}
}
