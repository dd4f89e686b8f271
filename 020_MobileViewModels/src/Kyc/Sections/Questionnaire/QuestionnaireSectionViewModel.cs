/*
 * Supplies the questionnaire KYC section, section 2, on top of EditableKycSectionViewModelBase.
 * The constructor builds a view model collection from the questionnaire-section properties, using
 * the list properties factory for each one. It hands that collection, with the remaining
 * dependencies, to the base class, which holds all further behaviour.
 */
using Common.Domain.CId.ProfileManagement;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Kyc;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Kyc.Properties.Selectable;
using Mobile.ViewModels.Kyc.Properties.Selectable.Factories;
using Mobile.ViewModels.Kyc.Properties.State;
using Mobile.ViewModels.Kyc.Sections.State;
using Mobile.ViewModels.Services.Dialogs;
using MvvmCross.Core.ViewModels;

namespace Mobile.ViewModels.Kyc.Sections.Questionnaire
{
	[Export(InstanceKind.PerDependency, typeof(IQuestionnaireSectionViewModel))]
	public class QuestionnaireSectionViewModel : EditableKycSectionViewModelBase, IQuestionnaireSectionViewModel
	{
		/// <summary>
		/// The collection is created inline in the base call because the base constructor takes it
		/// as its first argument. Each KycQuestionnaireSectionProperty becomes an
		/// IKycProfileListPropertyViewModel.
		/// </summary>
		public QuestionnaireSectionViewModel(IListPropertiesFactory listPropertiesFactory, 
		                                     IKycProfileSectionsManager kycProfileSectionsManager, 
		                                     IFactory<IAggregatedSectionStateCalculator> stateCalculatorFactory, 
		                                     IStateProvidersFactory stateProvidersFactory, 
		                                     IKycProfileRepository kycProfileRepository, 
		                                     IDialogService dialogService, 
		                                     IFactory<int?, IGroupedPropertiesViewModel> groupedPropertiesViewModelFactory, 
		                                     IKycPropertiesRepository kycPropertiesRepository,
										     Common.ViewModels.Collections.IViewModelCollectionFactory viewModelCollectionFactory)
			: base(viewModelCollectionFactory.Create<KycQuestionnaireSectionProperty, IKycProfileListPropertyViewModel>(kycPropertiesRepository.QuestionnaireSectionProperties, listPropertiesFactory.Create), stateProvidersFactory, kycProfileSectionsManager, stateCalculatorFactory, kycProfileRepository, dialogService, groupedPropertiesViewModelFactory)
		{
		}

		/// <summary>
		/// Section order among the KYC sections: the final section is 3.
		/// </summary>
		public override int Number { get { return 2; } }
		public override string Title { get { return MobileStrings.ProfileManagement_Questionnaire; } }
	}
}
