/*
 * Turns each field of the KYC details section into the view model that edits it. Text and date
 * fields are built by the editable-properties factory and the country field by the list-properties
 * factory. The class holds only those two injected factories and keeps no state of its own, so it
 * is exported as one shared instance, and each call returns whatever the chosen factory builds.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Kyc;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using Mobile.ViewModels.Kyc.Properties.Selectable.Factories;
using Mobile.ViewModels.Kyc.Sections.Details;


namespace Mobile.ViewModels.Kyc.Properties.Editable.Factories
{
    /// <summary>
    /// KYC profile property factory.
    /// </summary>
    [Export(InstanceKind.Single, typeof (IDetailsSectionPropertyViewModelFactory))]
    public class DetailsSectionPropertyViewModelFactory : IDetailsSectionPropertyViewModelFactory
    {
        private readonly IEditablePropertiesFactory _editablePropertiesFactory;
        private readonly IListPropertiesFactory _listPropertiesFactory;

        public DetailsSectionPropertyViewModelFactory(IEditablePropertiesFactory editablePropertiesFactory,
            IListPropertiesFactory listPropertiesFactory)
        {
            _editablePropertiesFactory = editablePropertiesFactory;
            _listPropertiesFactory = listPropertiesFactory;
        }

        /// <summary>
        /// Nothing is cached here, so every call goes to a delegated factory again. Asking twice
        /// for FirstName yields whatever CreateFirstName returns each time, which is a newly
        /// constructed view model.
        /// </summary>
        public IKycProfilePropertyViewModel Create(KycDetailsSectionsProperty property)
        {
            switch (property)
            {
                case KycDetailsSectionsProperty.FirstName:
                    return _editablePropertiesFactory.CreateFirstName();
                case KycDetailsSectionsProperty.LastName:
                    return _editablePropertiesFactory.CreateLastName();
                case KycDetailsSectionsProperty.DateOfBirth:
                    return _editablePropertiesFactory.CreateDateOfBirth();
                // Country is the only case handed to the list-properties factory; every other
                // field goes to the editable-properties factory.
                case KycDetailsSectionsProperty.Country:
                    return _listPropertiesFactory.CreateCountry();
                case KycDetailsSectionsProperty.Phone:
                    return _editablePropertiesFactory.CreatePhone();
                case KycDetailsSectionsProperty.StreetAddress:
                    return _editablePropertiesFactory.CreateStreetAddress();
                case KycDetailsSectionsProperty.City:
                    return _editablePropertiesFactory.CreateCity();
                case KycDetailsSectionsProperty.Zip:
                    return _editablePropertiesFactory.CreateZip();
                default:
                    // Any value with no case here throws instead of returning null. Adding a
                    // details property therefore means adding a case to this switch.
                    throw new ArgumentOutOfRangeException("property", property, null);
            }
        }
    }
}
