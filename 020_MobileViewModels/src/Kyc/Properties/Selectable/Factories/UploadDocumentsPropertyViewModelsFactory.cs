/*
 * Maps each final-section KYC property to its view model. The user agreement comes from the
 * agreement factory. The three document properties go to a shared upload factory, together with
 * the property itself and the document type it stands for. Exported per dependency, the class
 * holds only these two injected factories.
 */
using System;
using Common.Domain.ProfileManagement;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Kyc;
using Mobile.ViewModels.Kyc.Properties.Editable.Factories;
using Mobile.ViewModels.Kyc.Sections.Final;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;

namespace Mobile.ViewModels.Kyc.Properties.Selectable.Factories
{
    [Export(InstanceKind.PerDependency, typeof (IUploadDocumentsPropertyViewModelsFactory))]
    public class UploadDocumentsPropertyViewModelsFactory : IUploadDocumentsPropertyViewModelsFactory
    {
        private readonly IFactory<KycFinalSectionProperty, DocumentType, IKycProfileDocumentUploadViewModel>
            _factory;

        /// <summary>
        /// Holds the agreement factory, which is used only for the UserAgreement case.
        /// </summary>
        private readonly IKycProfileAgreementPropertyViewModelFactory _editablePropertiesFactory;

        public UploadDocumentsPropertyViewModelsFactory(
            IFactory<KycFinalSectionProperty, DocumentType,
                IKycProfileDocumentUploadViewModel> factory,
            IKycProfileAgreementPropertyViewModelFactory editablePropertiesFactory)
        {
            _factory = factory;
            _editablePropertiesFactory = editablePropertiesFactory;
        }

        public IFinalSectionPropertyViewModel Create(KycFinalSectionProperty property)
        {
            switch (property)
            {
                case KycFinalSectionProperty.UserAgreement:
                    return _editablePropertiesFactory.CreateUserAgreement();
                case KycFinalSectionProperty.IdDocument:
                    // The upload factory receives both the property and its document type: Id
                    // here, Other for the additional document and Address for the address
                    // document.
                    return _factory.Create(property, DocumentType.Id);
                case KycFinalSectionProperty.AdditionalDocument:
                    return _factory.Create(property, DocumentType.Other);
                case KycFinalSectionProperty.AddressDocument:
                    return _factory.Create(property, DocumentType.Address);
                default:
                    // Any unmapped property throws instead of yielding null.
                    throw new ArgumentOutOfRangeException("property", property, null);
            }
        }
    }
}
