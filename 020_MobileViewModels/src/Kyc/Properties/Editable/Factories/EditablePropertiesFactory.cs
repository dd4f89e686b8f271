/*
 * Builds the editable view models for the KYC details fields and for the email field. Each
 * profile-backed field gets a value adapter made from three lambdas: one reads the field from the
 * profile, one writes it back, and one reads that field's validity flag from the profile's
 * validity information. The adapter is paired with a validator. Most text fields get a
 * must-not-be-blank rule, phone gets a dedicated phone validator, and date of birth gets its own
 * validator; both dedicated validators come from injected factories on each call. The private
 * static helpers only assemble constructor arguments, so each public method returns a newly
 * constructed view model.
 */
using System;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Connection;
using Common.ViewModels.Validation;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Common.Domain.Extensions;
using Mobile.Domain.Kyc;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties.Validation;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters.Factories;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Kyc.Properties.Editable.Factories
{
    [Export(InstanceKind.Single, typeof (IEditablePropertiesFactory))]
    public class EditablePropertiesFactory : IEditablePropertiesFactory
    {
        /// <summary>
        /// Used only to build the email view model, which takes its value from the logged-in user
        /// held by this provider.
        /// </summary>
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly IFactory<IDateOfBirthPropertyValidator> _dateOfBirthPropertyValidatorFactory;
        
        private readonly IFactory<IKycProfilePhonePropertyViewModelValidator>
            _kycProfilePhonePropertyViewModelValidatorFactory;

        private readonly IKycProfileValueAdapterFactory _valueAdapterFactory;

        public EditablePropertiesFactory(IKycProfileValueAdapterFactory valueAdapterFactory,
            IFactory<IDateOfBirthPropertyValidator> dateOfBirthPropertyValidatorFactory,
            IFactory<IKycProfilePhonePropertyViewModelValidator> kycProfilePhonePropertyViewModelValidatorFactory,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider)
        {
            _valueAdapterFactory = valueAdapterFactory;
            _dateOfBirthPropertyValidatorFactory = dateOfBirthPropertyValidatorFactory;
            _kycProfilePhonePropertyViewModelValidatorFactory = kycProfilePhonePropertyViewModelValidatorFactory;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
        }

        public IKycProfileStringPropertyViewModel CreateFirstName()
        {
            var adapter = CreateAdapter(
                profile => profile.FirstName,
                (profile, s) => profile.FirstName = s,
                information => information.FirstNameValid);


            // First name, last name and date of birth pass 1 as the group id, while phone and the
            // address fields pass 2. Names use the PersonName kind rather than the
            // SingleLineCapText default.
            return CreateStringPropertyViewModelWithDefaultValidator(KycDetailsSectionsProperty.FirstName,
                MobileStrings.FirstName,
                1,
                adapter,
                StringPropertyKind.PersonName);
        }

        public IKycProfileStringPropertyViewModel CreateLastName()
        {
            var adapter = CreateAdapter(
                profile => profile.Surname,
                (profile, s) => profile.Surname = s,
                information => information.SurnameValid);


            return CreateStringPropertyViewModelWithDefaultValidator(KycDetailsSectionsProperty.LastName,
                MobileStrings.LastName,
                1,
                adapter,
                StringPropertyKind.PersonName);
        }

        public IKycProfileStringPropertyViewModel CreatePhone()
        {
            // A new phone validator is requested on each call, and that validator is exported per
            // dependency, so no two phone view models share one.
            var validator = _kycProfilePhonePropertyViewModelValidatorFactory.Create();

            var adapter = CreateAdapter(
                profile => profile.Phone.IsNullOrEmpty() ? profile.GetCountryPhoneCode() : profile.Phone,
                (profile, s) => profile.Phone = s,
                information => information.PhoneValid);

            // Phone skips the blank-only default validator. Its own validator also reports a
            // missing value, and in addition checks the allowed characters and the digit count.
            return CreateStringViewModel(KycDetailsSectionsProperty.Phone,
                MobileStrings.Phone,
                2,
                adapter,
                validator,
                StringPropertyKind.Phone);
        }

        public IKycProfileStringPropertyViewModel CreateStreetAddress()
        {
            var adapter = CreateAdapter(
                profile => profile.StreetAddress,
                (profile, s) => profile.StreetAddress = s,
                information => information.StreetAddressValid);

            return CreateStringPropertyViewModelWithDefaultValidator(KycDetailsSectionsProperty.StreetAddress,
                MobileStrings.StreetAddress,
                2,
                adapter,
                StringPropertyKind.SingleLineCapText);
        }

        public IKycProfileStringPropertyViewModel CreateCity()
        {
            var adapter = CreateAdapter(
                profile => profile.City,
                (profile, s) => profile.City = s,
                information => information.CityValid);

            return CreateStringPropertyViewModelWithDefaultValidator(KycDetailsSectionsProperty.City,
                MobileStrings.City,
                2,
                adapter,
                StringPropertyKind.SingleLineCapText);
        }

        public IKycProfileStringPropertyViewModel CreateZip()
        {
            var adapter = CreateAdapter(
                profile => profile.Zip,
                (profile, s) => profile.Zip = s,
                information => information.ZipValid);

            // Zip uses SingleLineNoCapText, while street address and city use SingleLineCapText.
            return CreateStringPropertyViewModelWithDefaultValidator(KycDetailsSectionsProperty.Zip,
                MobileStrings.ZipPostalCode,
                2,
                adapter,
                StringPropertyKind.SingleLineNoCapText);
        }

        public IKycProfileDatePropertyViewModel CreateDateOfBirth()
        {
            // TValue is inferred from the profile's DateOfBirth and must be DateTime? to satisfy
            // CreateDateTimeViewModel's adapter parameter.
            var adapter = CreateAdapter(
                profile => profile.DateOfBirth,
                (profile, s) => profile.DateOfBirth = s,
                information => information.DateOfBirthValid);

            var validator = _dateOfBirthPropertyValidatorFactory.Create();

            // 1 January 1900 is passed as the date view model's default date, and the localized
            // please-select text as its hint for a null value.
            return CreateDateTimeViewModel(KycDetailsSectionsProperty.DateOfBirth,
                MobileStrings.DateOfBirth,
                1,
                adapter,
                validator,
                new DateTime(1900, 1, 1),
                MobileStrings.PleaseSelect);
        }

        /// <summary>
        /// Email has no profile adapter and no group id; its value comes from the logged-in user
        /// through the connection status provider. It still gets the must-be-provided validator,
        /// with the Email title as the field name.
        /// </summary>
        public IKycProfileStringPropertyViewModel CreateEmail()
        {
            var localizedPropertyTitle = MobileStrings.Email;
            var validator = CreateDefaultStringValidator(localizedPropertyTitle);
            return new EmailPropertyViewModel(localizedPropertyTitle,
                null,
                _cIdMainConnectionStatusProvider,
                validator);
        }

        /// <summary>
        /// A pass-through to the injected adapter factory; it is protected so that subclasses can
        /// build adapters in the same way.
        /// </summary>
        protected IKycProfileValueAdapter<TValue> CreateAdapter<TValue>(
            Func<IKycProfile, TValue> valueGetter,
            Action<IKycProfile, TValue> valueSetter,
            Func<IKycProfileValidityInformation, bool> validityInformationValueGetter)
        {
            return _valueAdapterFactory.CreateAdapter(valueGetter, valueSetter, validityInformationValueGetter);
        }

        private static KycProfileStringPropertyViewModelDefaultValidator CreateDefaultStringValidator(
            string fieldName)
        {
            // Fills the localized must-be-provided template with the field title. For first name,
            // the FirstName title is placed into the template's {0} slot.
            return new KycProfileStringPropertyViewModelDefaultValidator(
                string.Format(MobileStrings.ProfileManagement__0__must_be_provided, fieldName));
        }

        private static KycProfileStringPropertyViewModel CreateStringViewModel(object model,
            string title,
            int? groupId,
            IKycProfileValueAdapter<string> kycProfileValueAdapter,
            IAbstractValidator validator,
            StringPropertyKind stringPropertyKind = StringPropertyKind.SingleLineCapText)
        {
            return new KycProfileStringPropertyViewModel(model,
                title,
                groupId,
                kycProfileValueAdapter,
                validator,
                stringPropertyKind);
        }

        /// <summary>
        /// The same fieldName string is used both as the view model's title and in the blank-value
        /// message, so the label and the error always name the same field.
        /// </summary>
        private static IKycProfileStringPropertyViewModel CreateStringPropertyViewModelWithDefaultValidator(
            object model,
            string fieldName,
            int? groupId,
            IKycProfileValueAdapter<string> kycProfileValueAdapter,
            StringPropertyKind propertyKind = StringPropertyKind.SingleLineCapText)
        {
            var validator = CreateDefaultStringValidator(fieldName);
            return CreateStringViewModel(model,
                fieldName,
                groupId,
                kycProfileValueAdapter,
                validator,
                propertyKind);
        }

        private static KycProfileDatePropertyViewModel CreateDateTimeViewModel(object model,
            string title,
            int? groupId,
            IKycProfileValueAdapter<DateTime?> kycProfileValueAdapter,
            IAbstractValidator validator,
            DateTime defaultDateTime,
            string nullValueHint)
        {
            return new KycProfileDatePropertyViewModel(model,
                title, groupId,
                kycProfileValueAdapter,
                validator,
                defaultDateTime,
                nullValueHint);
        }
    }
}
