/*
 * Defines the Details section of the KYC profile. Its property view models come from mapping the
 * repository's DetailsSectionProperties through the details property factory, and the result is
 * wrapped in a view-model collection. The editable section base class does the state, saving and
 * grouping work with the injected services. This class only provides the section's number, which
 * is 1, and its title.
 */
using Common.Domain.CId.ProfileManagement;
using Core.Container.Attributes;
using Mobile.Domain.Kyc;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.Editable.Factories;
using Mobile.ViewModels.Services.Dialogs;
using Core.Container;
using Mobile.ViewModels.Kyc.Properties.State;
using Mobile.ViewModels.Kyc.Sections.State;
using Mobile.ViewModels.Validation;
using Common.ViewModels.Collections;
using LocalizedStrings = Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Kyc.Sections.Details
{
    [Export(InstanceKind.PerDependency, typeof(IDetailsSectionViewModel))]
    public class DetailsSectionViewModel : EditableKycSectionViewModelBase, IDetailsSectionViewModel
    {
        public DetailsSectionViewModel(
            IDetailsSectionPropertyViewModelFactory detailsSectionPropertyViewModelFactory,
            IKycProfileSectionsManager kycProfileSectionsManager,
            IFactory<IAggregatedSectionStateCalculator> stateCalculatorFactory,
            IStateProvidersFactory stateProvidersFactory,
            IKycProfileRepository kycProfileRepository,
            IDialogService dialogService,
            IFactory<int?, IGroupedPropertiesViewModel> groupedPropertiesViewModelFactory,
            IKycPropertiesRepository propertiesRepository,
            IViewModelCollectionFactory viewModelCollectionFactory)
            : base(viewModelCollectionFactory.Create(propertiesRepository.DetailsSectionProperties, detailsSectionPropertyViewModelFactory.Create), stateProvidersFactory, kycProfileSectionsManager,
                stateCalculatorFactory, kycProfileRepository, dialogService, groupedPropertiesViewModelFactory)
        {
        }

        public override int Number => 1;
        public override string Title => LocalizedStrings.MobileStrings.Details;
    }
}
