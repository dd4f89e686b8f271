/*
 * Builds the view model for the user agreement checkbox in the KYC profile. The base factory
 * builds the value adapter from the adapter factory, the validators and the connection status that
 * it receives. This class adds the services the agreement view model needs: the terms documents,
 * the collection and hyperlink factories, the broker-specific text and the dev-fail service. A
 * single instance is exported, so every created view model gets these same injected services.
 */
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Connection;
using Common.ViewModels.Collections;
using Core.Container;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation;
using Mobile.ViewModels.Kyc.Properties.Editable.Factories;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties.Validation;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters.Factories;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Validation;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;

namespace Mobile.ViewModels.Kyc.Properties
{
    [Export(InstanceKind.Single, typeof(IKycProfileAgreementPropertyViewModelFactory))]
    public class KycProfileAgreementPropertyViewModelFactory : EditablePropertiesFactory, IKycProfileAgreementPropertyViewModelFactory
    {
        private readonly IKycTermsDocumentRepository _kycTermsDocumentRepository;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;
        private readonly IHyperlinkViewModelFactory _hyperlinkViewModelFactory;
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        private readonly IDevFailService _devFailService;

        /// <summary>
        /// Only the first four dependencies go to the base class. The other five are stored so that
        /// each call to CreateUserAgreement can pass them to the new view model.
        /// </summary>
        public KycProfileAgreementPropertyViewModelFactory(
            IKycProfileValueAdapterFactory valueAdapterFactory,
            IFactory<IDateOfBirthPropertyValidator> dateOfBirthPropertyValidatorFactory,
            IFactory<IKycProfilePhonePropertyViewModelValidator> kycProfilePhonePropertyViewModelValidatorFactory,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IKycTermsDocumentRepository kycTermsDocumentRepository,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IHyperlinkViewModelFactory hyperlinkViewModelFactory,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            IDevFailService devFailService)
            : base(valueAdapterFactory, dateOfBirthPropertyValidatorFactory,
                kycProfilePhonePropertyViewModelValidatorFactory, cIdMainConnectionStatusProvider)
        {
            _kycTermsDocumentRepository = kycTermsDocumentRepository;
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _hyperlinkViewModelFactory = hyperlinkViewModelFactory;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _devFailService = devFailService;
        }

        public IKycProfileAgreementPropertyViewModel CreateUserAgreement()
        {
            // The adapter reads and writes the profile's UserAgreement flag. It takes its validity
            // from UserAgreementValid in the validity information, not from a local rule.
            var valueAdapter = CreateAdapter<bool>(profile => profile.UserAgreement,
                (profile, b) => profile.UserAgreement = b,
                validityInformation => validityInformation.UserAgreementValid);
            // The label comes from the broker-specific agreement string. EmptyValidator.Instance
            // adds no local validation, so the adapter is the only source of validity for this
            // checkbox.
            return new KycProfileAgreementPropertyViewModel(
                _brokerSpecificStringsProvider.ProfileManagementAgreement,
                valueAdapter,
                EmptyValidator.Instance,
                _kycTermsDocumentRepository, _viewModelCollectionFactory,
                _hyperlinkViewModelFactory, _devFailService);
        }
    }
}
