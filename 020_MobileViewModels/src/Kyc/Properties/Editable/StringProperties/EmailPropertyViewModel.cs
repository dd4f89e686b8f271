/*
 * Email field of the KYC form that is not backed by the profile. It passes no value adapter to the
 * base class and keeps its text in a private field, filled from the logged-in user's email.
 * Setting Value marks the field dirty and raises a property change; until then its errors are
 * hidden.
 */
using Common.Domain.Connection;
using Common.ViewModels.Validation;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Kyc.Properties.Editable.StringProperties
{
    public class EmailPropertyViewModel : KycProfilePropertyViewModelBase<IThreadSafeValueSourceViewModel<string>>,
        IKycProfileStringPropertyViewModel
    {
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private bool _isDirty;
        private string _value;

        public EmailPropertyViewModel(string title,
            int? groupId,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IAbstractValidator validator) :
            base(title, groupId, null, validator, TitleStyle.Primary, ValidationMode.OnExactPropertyChanged, false)
        {
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            SetDefaultValue();

            // Validates the prefilled email while bypassing the dirty check. With no logged-in
            // user the value is null, which the factory's default validator reports as blank.
            IsDefaultValueValid = !base.GetErrors().HasAny;
        }

        public string Value
        {
            get { return _value; }
            set
            {
                _isDirty = true;
                _value = value;
                RaisePropertyChanged(NameOfValueProperty());
            }
        }

        public override void Refresh()
        {
            // Overwrites any typed text with the logged-in user's email, but leaves the dirty flag
            // as it was.
            SetDefaultValue();
            RaisePropertyChanged(NameOfValueProperty());
        }

        public override bool IsDirty
        {
            get { return _isDirty; }
        }

        public override bool IsDefaultValueValid { get; }

        public StringPropertyKind Kind
        {
            // Always SingleLineCapText; unlike the other string view models, this one takes no
            // kind in its constructor.
            get { return StringPropertyKind.SingleLineCapText; }
        }

        private void SetDefaultValue()
        {
            _value = _cIdMainConnectionStatusProvider.LoggedInUser?.Email;
        }

        protected override IErrors GetErrors()
        {
            return !_isDirty ? Mobile.ViewModels.Validation.Errors.Empty() : base.GetErrors();
        }

        protected override string NameOfValueProperty()
        {
            return nameof(Value);
        }
    }
}
