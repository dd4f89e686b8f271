/*
 * Base view model for a profile section whose properties the user edits. It rebuilds property
 * groups and state tracking from the injected property collection each time that collection
 * changes. When a common-property data provider changes, it refreshes the other properties. The
 * aggregated state from the base class enables ContinueCommand. That command saves the profile
 * repository and, on success, hands control to the sections manager to move on; on failure it
 * shows a dialog.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.ViewModels.Collections;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.State;
using Mobile.ViewModels.Kyc.Sections.State;
using Mobile.ViewModels.Services.Dialogs;
using Common.Domain.CId.ProfileManagement;

namespace Mobile.ViewModels.Kyc.Sections
{
    public abstract class EditableKycSectionViewModelBase : KycProfileSectionViewModelBase,
        IEditableKycSectionViewModel
    {
        private readonly IDialogService _dialogService;
        private readonly ObservableCollection<IGroupedPropertiesViewModel> _groupedPropertiesInnerCollection;
        private readonly IFactory<int?, IGroupedPropertiesViewModel> _groupedPropertiesViewModelFactory;
        private readonly IKycProfileRepository _kycProfileRepository;
        private readonly IViewModelCollection<IKycProfilePropertyViewModel> _propertiesInnerCollection;
        private readonly IStateProvidersFactory _stateProvidersFactory;
        /// <summary>
        /// The exact providers this instance has hooked Changed on. They are kept so the same set
        /// can be unhooked before resubscribing and in Dispose, even after the property collection
        /// has changed.
        /// </summary>
        private readonly List<IKycProfilePropertyViewModel> _subscribedDataProviders = new List<IKycProfilePropertyViewModel>();

        protected EditableKycSectionViewModelBase(
            IViewModelCollection<IKycProfilePropertyViewModel> profilePropertyViewModels,
            IStateProvidersFactory stateProvidersFactory,
            IKycProfileSectionsManager kycProfileSectionsManager,
            IFactory<IAggregatedSectionStateCalculator> stateCalculatorFactory,
            IKycProfileRepository kycProfileRepository, IDialogService dialogService,
            IFactory<int?, IGroupedPropertiesViewModel> groupedPropertiesViewModelFactory) :
            base(kycProfileSectionsManager, stateCalculatorFactory)
        {
            _stateProvidersFactory = stateProvidersFactory;
            _kycProfileRepository = kycProfileRepository;
            _dialogService = dialogService;
            _groupedPropertiesViewModelFactory = groupedPropertiesViewModelFactory;
            _propertiesInnerCollection = profilePropertyViewModels;
            Properties = _propertiesInnerCollection.AsUIThreadCollection();
            _propertiesInnerCollection.Changed += ResetProperties;

            _groupedPropertiesInnerCollection = new ObservableCollection<IGroupedPropertiesViewModel>();
            GroupedProperties = _groupedPropertiesInnerCollection.AsUIThreadCollection();

            // The base class raises OnStateChanged, which re-queries CanContinue, so the command
            // turns on once the section reaches Completed or Warning.
            ContinueCommand = new MobileRelayCommand(Continue, CanContinue);
            // Runs after the grouped collection and the base calculator exist, because it fills
            // both with one group membership and one state provider per property.
            ResetProperties();
            // This subscribes to the data providers present now. ResetProperties renews the
            // subscriptions after each collection change, and the current set is unsubscribed in
            // Dispose.
            SubscribeToCommonPropertyDataProviders();
        }

        public IMobileCommand ContinueCommand { get; }
        public UIThreadCollection<IKycProfilePropertyViewModel> Properties { get; }
        public UIThreadCollection<IGroupedPropertiesViewModel> GroupedProperties { get; }

        private void SubscribeToCommonPropertyDataProviders()
        {
            // Unsubscribing first keeps a provider from being hooked twice when this is called
            // again after a collection change.
            UnsubscribeFromCommonPropertyDataProviders();
            _subscribedDataProviders.AddRange(_propertiesInnerCollection.Where(p => p.IsCommonPropertyDataProvider));
            _subscribedDataProviders.ForEach(model => model.Changed += OnCommonPropertyDataProviderChanged);
        }

        private void ResetProperties()
        {
            // The calculator and the groups are emptied and rebuilt from the current properties,
            // so entries left by removed properties don't survive a collection change.
            SectionStateCalculator.Reset();
            _groupedPropertiesInnerCollection.Clear();

            foreach (var kycProfilePropertyViewModel in _propertiesInnerCollection)
            {
                var stateProvider = _stateProvidersFactory.Create(kycProfilePropertyViewModel);
                SectionStateCalculator.AddStateProvider(stateProvider);

                InsertInGroup(kycProfilePropertyViewModel);
                AddChildrenForValidation(kycProfilePropertyViewModel);
            }

            SubscribeToCommonPropertyDataProviders();
        }

        private void OnCommonPropertyDataProviderChanged()
        {
            // Any provider change refreshes every property that is not itself a provider;
            // providers are not refreshed here.
            _propertiesInnerCollection
                .Where(model => model.IsCommonPropertyDataProvider == false)
                .ForEach(model => model.Refresh());
        }

        private bool CanContinue()
        {
            // Warning still allows continuing; Error and Draft do not. The sections manager's
            // CanExpand, by contrast, accepts only Completed for earlier sections.
            return State == SectionState.Completed || State == SectionState.Warning;
        }

        protected override void OnStateChanged()
        {
            base.OnStateChanged();

            // Lets bound buttons re-evaluate CanContinue after the base has refreshed State.
            ContinueCommand.RaiseCanExecuteChanged();
        }

        public void ContinueToNextSection()
        {
            Continue();
        }

        private void Continue()
        {
            // Save returns a promise. On success the manager raises the section-filled event and
            // expands the next section; on failure a dialog is shown and no section change
            // happens.
            _kycProfileRepository.Save().OnSuccess(result => { KycProfileSectionsManager.ContinueToNextSectionFrom(this); }).OnFailure(result =>
            {
                // Connection errors get a fixed lost-connection message; any other error shows its
                // own description.
                if (result.Error is ConnectionError)
                {
                    _dialogService.ShowMessageBoxAsync(MobileStrings.ProfileManagement_ConnectionLost,
                        MobileStrings.ProfileManagement_YourUpdatesMayNotBeSavedPleaseTryAgainLater, MobileStrings.OK,
                        PublicCancellationToken.None);
                }
                else
                {
                    _dialogService.ShowMessageBoxAsync(MobileStrings.Error, result.Error.Description,
                        MobileStrings.OK, PublicCancellationToken.None);
                }
            });
        }

        private void InsertInGroup(IKycProfilePropertyViewModel kycProfilePropertyViewModel)
        {
            GetOrCreateGroupedPropertiesViewModel(kycProfilePropertyViewModel).AddProperty(kycProfilePropertyViewModel);
        }

        private IGroupedPropertiesViewModel GetOrCreateGroupedPropertiesViewModel(
            IKycProfilePropertyViewModel propertyViewModel, int? index = null)
        {
            // Example: for properties P1 (GroupId 3), P2 (GroupId 3), P3 (null) and P4 (null), P1
            // creates group 3 and P2 joins it. P3 and P4 each get a new group, because a null
            // GroupId only matches a group already holding that exact property.
            var viewModel = TryFindGroup(propertyViewModel);
            if (viewModel != null)
            {
                return viewModel;
            }

            viewModel = _groupedPropertiesViewModelFactory.Create(propertyViewModel.GroupId);
            // A null index appends. InsertInGroup passes none, so groups appear in the order their
            // first property appears.
            if (index != null)
            {
                _groupedPropertiesInnerCollection.Insert(index.Value, viewModel);
            }
            else
            {
                _groupedPropertiesInnerCollection.Add(viewModel);
            }

            return viewModel;
        }

        private IGroupedPropertiesViewModel TryFindGroup(IKycProfilePropertyViewModel propertyViewModel)
        {
            if (propertyViewModel.GroupId == null)
            {
                return _groupedPropertiesInnerCollection.FirstOrDefault(group => group.IsContainProperty(propertyViewModel));
            }

            return _groupedPropertiesInnerCollection.FirstOrDefault(group => group.GroupId == propertyViewModel.GroupId);
        }

        private void UnsubscribeFromCommonPropertyDataProviders()
        {
            _subscribedDataProviders.ForEach(model => model.Changed -= OnCommonPropertyDataProviderChanged);
            _subscribedDataProviders.Clear();
        }

        public override void Dispose()
        {
            // Unhooks from the providers and the property collection before disposing the
            // wrappers, so no handler runs against disposed collections.
            UnsubscribeFromCommonPropertyDataProviders();
            _propertiesInnerCollection.Changed -= ResetProperties;

            ContinueCommand.Dispose();
            Properties.Dispose();
            GroupedProperties.Dispose();

            base.Dispose();
        }
    }
}
