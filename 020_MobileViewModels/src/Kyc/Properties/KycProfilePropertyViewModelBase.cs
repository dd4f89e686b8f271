/*
 * Base for one KYC profile field shown in a form: it keeps a title, an optional group id, an
 * enabled flag and a warning flag seeded from the value adapter's validity, and merges validation
 * errors and that warning into one display text and one State. Subclasses supply the value
 * property name used to look up errors. They call SetValueChanged when the user changes the value,
 * which drops the warning, and RaiseChanged so listeners such as state providers re-evaluate. A
 * warning change and ErrorsChanged each refresh ErrorOrWarning and raise a State property change.
 */
using System;
using Common.ViewModels.Threading;
using Common.ViewModels.Validation;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties
{
	public abstract class KycProfilePropertyViewModelBase<TValue> : ViewModelWithValidation, IKycProfilePropertyViewModel
	{
		private readonly ICalculatedField<string> _errorOrWarning;
		private readonly IMobileThreadSafeField<bool> _hasWarnings;
		private readonly IMobileThreadSafeField<bool> _isEnabled;
		private readonly TitleStyle _titleStyle;

		protected KycProfilePropertyViewModelBase(string title
			, int? groupId
			, IKycProfileValueAdapter<TValue> validityInformationAdapter
			, IAbstractValidator validator
			, TitleStyle titleStyle = TitleStyle.Primary
			, ValidationMode validationMode = ValidationMode.OnPropertyChanged
			, bool isCommonPropertyDataProvider = false)
			: base(validator, validationMode)
		{
			Title = title;
			GroupId = groupId;
			_titleStyle = titleStyle;
			IsCommonPropertyDataProvider = isCommonPropertyDataProvider;
			_isEnabled = MobileThreadSafeFields.CreateMutable(this, true);
			// Starts as a warning only when an adapter is given and it reports the stored value as
			// invalid; a null adapter means no warning.
			_hasWarnings = MobileThreadSafeFields.CreateMutable(this
				, validityInformationAdapter != null && !validityInformationAdapter.IsValid
				, OnHasWarningsChanged);

			_errorOrWarning = CalculatedFields.CreateCalculatedField(this, nameof(ErrorOrWarning), CalculateErrorOrWarning);
			ErrorsChanged += OnErrorsChangeds;
		}

		public bool IsCommonPropertyDataProvider { get; }
		public string Title { get; }

		public TitleStyle TitleStyle
		{
			get
			{
				// Secondary is accepted only for list property view models; for any other type the
				// mismatch is handed to the dev-fail check, yet the stored style is still
				// returned.
				if (_titleStyle == TitleStyle.Secondary
					&& !(this is Selectable.IKycProfileListPropertyViewModel))
				{
					DevFailStaticService.FailIfNeeded(_titleStyle + " is not supported by " + GetType().Name + "!");
				}

				return _titleStyle;
			}
		}

		public bool HasWarnings
		{
			get => _hasWarnings.Get();
			private set => _hasWarnings.Set(value);
		}

		public bool IsEnabled
		{
			get => _isEnabled.Get();
			set => _isEnabled.Set(value);
		}

		public string ErrorOrWarning => _errorOrWarning.Value;
		public event Action Changed;
		public event Action HasWarningsChanged;

		public int? GroupId { get; }

		/// <summary>
		/// Errors outrank warnings, so a field with both reports Error.
		/// </summary>
		public KycProfilePropertyViewModelState State => 
			HasErrors 
				? KycProfilePropertyViewModelState.Error 
				: IsWarning();

		private void OnHasWarningsChanged()
		{
			_errorOrWarning.Refresh();
			HasWarningsChanged.Raise();
			RaisePropertyChanged(nameof(State));
		}

		private void OnErrorsChangeds()
		{
			_errorOrWarning.Refresh();
			RaisePropertyChanged(nameof(State));
		}

		/// <summary>
		/// The warning text wins over any validation message; otherwise the error recorded for the
		/// subclass's value property is shown.
		/// </summary>
		private string CalculateErrorOrWarning()
		{
			if (HasWarnings)
				return MobileStrings.ProfileManagement_WarningMessage;

			return Errors[NameOfValueProperty()];
		}

		public abstract void Refresh();
		public abstract bool IsDirty { get; }

		public abstract bool IsDefaultValueValid { get; }

		protected abstract string NameOfValueProperty();

		protected void RaiseChanged() => Changed.Raise();

		protected void SetValueChanged() => HasWarnings = false;

		private KycProfilePropertyViewModelState IsWarning() => 
			HasWarnings 
				? KycProfilePropertyViewModelState.Warning 
				: KycProfilePropertyViewModelState.Normal;

		public override void Dispose()
		{
			_hasWarnings.Dispose();
			_isEnabled.Dispose();
			ErrorsChanged -= OnErrorsChangeds;
			base.Dispose();
		}
	}
}
