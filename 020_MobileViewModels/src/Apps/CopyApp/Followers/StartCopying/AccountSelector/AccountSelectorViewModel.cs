/*
 * Presents the parent trading accounts that match a filter as a sorted, UI-thread list, tracks the
 * selected one, and exposes its deposit currency and broker status. The constructor creates a
 * repository from the filter and builds a sorted collection of item view models on top of it.
 * Repository change events keep retrying an automatic first selection until a parent item exists.
 * Every selection change goes through OnSelectedAccountChanged. That method updates the deposit
 * value sources, raises SelectedAccountChanged, and then loads the broker plant status
 * asynchronously. Dispose detaches the event handlers, cancels pending loads and releases the
 * owned objects.
 */
using System;
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.ValueSources;
using Common.ViewModels.Collections;
using Common.ViewModels.Collections.Sorting;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.ViewModels.Apps.CopyApp.Followers.PlantStatuses;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector
{
    /// <inheritdoc cref="IAccountSelectorViewModel"/>
    [Export(InstanceKind.PerDependency, "Copy", typeof(IAccountSelectorViewModel))]
    public class AccountSelectorViewModel : ViewModel, IAccountSelectorViewModel
    {
        /// <summary>
        /// Sorted projection of the repository items into item view models, ordered by the
        /// comparer; AccountSelectorItems wraps it for the UI thread.
        /// </summary>
        private readonly ISortedViewModelCollection<ICopyAccountSelectorItemViewModel> _accountSelectorItems;
        private readonly ICopyAccountSelectorItemsRepository _copyAccountSelectorItemsRepository;
        /// <summary>
        /// Created once per instance; its PublicToken is passed to plant status requests, and
        /// Dispose cancels it so an await that is still pending does not finish normally.
        /// </summary>
        private readonly IPrivateCancellationToken _instanceCancellationToken;
        private readonly ICalculatedField<bool> _isVisibleField;
        private readonly IFactory<PlantStatus, IPlantStatusTooltipNotification> _plantStatusNotificationFactory;
        private readonly IPlantStatusProvider _plantStatusProvider;
        private readonly IMobileRelayCommandFactory _relayCommandFactory;
        private readonly SelectedAccountDepositAssetDigitsValueSourceDummy _selectedAccountDepositAssetDigitsValueSource;
        private readonly SelectedAccountDepositAssetNameValueSourceDummy _selectedAccountDepositAssetNameValueSource;
        /// <summary>
        /// Holds the selection; every Set runs OnSelectedAccountChanged with the new value.
        /// </summary>
        private readonly IMobileThreadSafeField<ICopyAccountSelectorItemViewModel> _selectedAccountField;
        private string _brokerDetails;
        private string _brokerTitle;
        /// <summary>
        /// Set only once an item has actually been selected automatically; while false, each
        /// repository ItemsChanged retries InitializeSelectedAccount.
        /// </summary>
        private bool _isSelectedAccountInitialized;
        private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;
        private readonly IParentAccountCheckingService _parentAccountCheckingService;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountSelectorViewModel" /> class.
        /// </summary>
        /// <param name="itemsFilter">Filter for selecting items for <paramref name="accountSelectorItems"/>.</param>
        /// <param name="copyAccountSelectorItemsRepositoryFactory">Factory for selecting items for <paramref name="accountSelectorItems"/>.</param>
        /// <param name="accountSelectorItemViewModelFactory">Factory for <see cref="IAccountSelectorItemViewModel"/> instances.</param>
        /// <param name="viewModelCollectionFactory">Factory for creating of the <see cref="IAccountSelectorItem"/>'s observable collection.</param>
        /// <param name="plantStatusProvider">Service for getting the broker plant status.</param>
        /// <param name="plantStatusNotificationFactory">Factory for creating a plant status tooltip notification.</param>
        /// <param name="privateCancellationTokenFactory">Factory for creating a private cancellation token.</param>
        /// <param name="copyAccountSelectorItemViewModelComparer">Comparer for the items in the collection of copy account selector's items.</param>
        /// <param name="lastLoggedInUserInformationService">Service for getting the last logged in user information.</param>
        /// <param name="relayCommandFactory">A factory for creating commands.</param>
        public AccountSelectorViewModel(IRepositoryItemsFilter<ICIdTraderAccount> itemsFilter,
                                        IFactory<IRepositoryItemsFilter<ICIdTraderAccount>, ICopyAccountSelectorItemsRepository> copyAccountSelectorItemsRepositoryFactory,
                                        IAccountSelectorItemViewModelFactory accountSelectorItemViewModelFactory,
                                        IViewModelCollectionFactory viewModelCollectionFactory,
                                        IPlantStatusProvider plantStatusProvider,
                                        IFactory<PlantStatus, IPlantStatusTooltipNotification> plantStatusNotificationFactory,
                                        IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                        ICopyAccountSelectorItemViewModelComparer copyAccountSelectorItemViewModelComparer,
                                        ILastLoggedInUserInformationService lastLoggedInUserInformationService,
                                        IMobileRelayCommandFactory relayCommandFactory,
                                        IParentAccountCheckingService parentAccountCheckingService)
        {
            _plantStatusProvider = plantStatusProvider;
            _plantStatusNotificationFactory = plantStatusNotificationFactory;
            _lastLoggedInUserInformationService = lastLoggedInUserInformationService;
            _relayCommandFactory = relayCommandFactory;
            _parentAccountCheckingService = parentAccountCheckingService;
            _instanceCancellationToken = privateCancellationTokenFactory.Create();
            _copyAccountSelectorItemsRepository = copyAccountSelectorItemsRepositoryFactory.Create(itemsFilter);
            // Each repository item is turned into a view model by the item factory and kept in
            // comparer order.
            _accountSelectorItems = viewModelCollectionFactory.CreateSorted(_copyAccountSelectorItemsRepository.Items,
                                                                            accountSelectorItemViewModelFactory.Create,
                                                                            copyAccountSelectorItemViewModelComparer);
            AccountSelectorItems = _accountSelectorItems.AsUIThreadCollection();
            _selectedAccountField = MobileThreadSafeFields.CreateMutable<ICopyAccountSelectorItemViewModel>(this, OnSelectedAccountChanged);
            // Visibility counts repository items, not the projected collection, but it is
            // recalculated only when the projected collection raises Changed.
            _isVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible), () => _copyAccountSelectorItemsRepository.Items.Any());
            _copyAccountSelectorItemsRepository.ItemsChanged += InitializeSelectedAccount;
            _accountSelectorItems.Changed += _isVisibleField.Refresh;
            _selectedAccountDepositAssetNameValueSource = new SelectedAccountDepositAssetNameValueSourceDummy();
            _selectedAccountDepositAssetDigitsValueSource = new SelectedAccountDepositAssetDigitsValueSourceDummy();
            // Called after the value sources are constructed, because a selection made here
            // reaches OnSelectedAccountChanged, which writes into them; it can do nothing if no
            // parent item is loaded yet.
            InitializeSelectedAccount();
        }

        /// <inheritdoc/>
        public string BrokerTitle
        {
            get => _brokerTitle;
            private set => SetProperty(ref _brokerTitle, value);
        }

        /// <inheritdoc/>
        public string BrokerDetails
        {
            get => _brokerDetails;
            private set => SetProperty(ref _brokerDetails, value);
        }

        /// <inheritdoc/>
        public IMobileCommand InfoTooltipCommand { get; private set; }

        /// <inheritdoc/>
        public IDepositAssetNameValueSource SelectedAccountDepositAssetNameValueSource => _selectedAccountDepositAssetNameValueSource;

        /// <inheritdoc/>
        public IDepositAssetDigitsEagerValueSource SelectedAccountDepositAssetDigitsValueSource => _selectedAccountDepositAssetDigitsValueSource;

        /// <inheritdoc />
        public event Action SelectedAccountChanged;

        /// <inheritdoc />
        public void SetSelectedAccountByAccountParameters(ParentAccountParameters parameters)
        {
            // Only parent-account items are candidates, and the first match in sorted order wins;
            // a selected broker-only item cannot result from this.
            var result =
                _accountSelectorItems.FirstOrDefault(vm =>
                    vm is IParentAccountSelectorItemViewModel &&
                    _parentAccountCheckingService.CheckIfAccountIsMatchingParentParameters(vm.Account, parameters));

            // With no match the current selection stays unchanged. This does not set
            // _isSelectedAccountInitialized, so until the automatic selection has succeeded once,
            // a later ItemsChanged can still replace this choice.
            if (result != null)
            {
                SelectedAccount = result;
            }
        }

        /// <inheritdoc/>
        public bool IsVisible => _isVisibleField.Value;

        /// <inheritdoc/>
        public UIThreadCollection<ICopyAccountSelectorItemViewModel> AccountSelectorItems { get; }

        /// <inheritdoc/>
        public ICopyAccountSelectorItemViewModel SelectedAccount
        {
            get => _selectedAccountField.Get();
            set => _selectedAccountField.Set(value);
        }

        /// <inheritdoc />
        ICIdTraderAccount ISelectedAccountProvider.SelectedAccount => SelectedAccount?.Account;

        /// <summary>
        /// Picks the parent item whose TraderLogin equals the last logged-in login, or else the
        /// first parent item in sorted order. For example, with sorted parents A (login 5) and B
        /// (login 7) and a last login of 7, B is chosen; with a last login of 9, A is chosen.
        /// </summary>
        private void InitializeSelectedAccount()
        {
            // Once a selection has been made, later repository changes never override the user's
            // choice.
            if (_isSelectedAccountInitialized)
            {
                return;
            }

            var selectedAccountSelectorItemVm =
                _accountSelectorItems.FirstOrDefault(vm => vm is IParentAccountSelectorItemViewModel
                                                     && vm.Account.TraderLogin == _lastLoggedInUserInformationService.Login)
                ?? _accountSelectorItems.FirstOrDefault(vm => vm is IParentAccountSelectorItemViewModel);

            // With no parent item present, the flag stays false, so the next ItemsChanged tries
            // again.
            if (selectedAccountSelectorItemVm != null)
            {
                SelectedAccount = selectedAccountSelectorItemVm;
                _isSelectedAccountInitialized = true;
            }
        }

        /// <summary>
        /// async void, so exceptions from the plant status call are not returned to the caller of
        /// the SelectedAccount setter. The synchronous part runs before the first await.
        /// </summary>
        private async void OnSelectedAccountChanged(ICopyAccountSelectorItemViewModel selectedAccount)
        {
            _selectedAccountDepositAssetNameValueSource.SetValue(selectedAccount?.Account.DepositCurrency);
            // Falls back to 2 digits when nothing is selected. Before the first selection the
            // source holds its constructor default of 0.
            _selectedAccountDepositAssetDigitsValueSource.SetValue(selectedAccount?.Account.DepositCurrencyDigits ?? 2);
            SelectedAccountChanged.Raise();

            // When the selection is cleared, BrokerTitle, BrokerDetails and InfoTooltipCommand
            // keep their last values.
            if (selectedAccount?.Account != null)
            {
                // The title is set immediately, while the details and command arrive only after
                // the await. If the selection changes quickly, both awaits can complete in either
                // order.
                BrokerTitle = selectedAccount.Account.BrokerTitle;

                // The result is a nullable status; a null result leaves the previous details and
                // tooltip command in place.
                var plantStatus = await _plantStatusProvider.GetPlantStatusAsync(selectedAccount.Account.PlantId, _instanceCancellationToken.PublicToken)
                                                            .HandleCancellationForValueTypeResult();
                if (plantStatus != null)
                {
                    BrokerDetails = plantStatus.ToPlantStatusTitleWithDescription();
                    var notificationResult = _plantStatusNotificationFactory.Create(plantStatus.Value);
                    // The previous command is disposed before it is replaced, so each selection
                    // change keeps only one live command.
                    InfoTooltipCommand?.Dispose();
                    InfoTooltipCommand = _relayCommandFactory.Create(notificationResult.Show, null, true);
                    // InfoTooltipCommand is an auto-property with no change notification, so
                    // binding views learn of the new command only through this explicit raise.
                    RaisePropertyChanged(nameof(InfoTooltipCommand));
                }
            }
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            // Handlers are detached first so that no selection or visibility refresh runs while
            // the owned objects are being disposed.
            _copyAccountSelectorItemsRepository.ItemsChanged -= InitializeSelectedAccount;
            _accountSelectorItems.Changed -= _isVisibleField.Refresh;
            // Cancelling ends any plant status request still awaited in OnSelectedAccountChanged.
            _instanceCancellationToken.Cancel();
            _copyAccountSelectorItemsRepository.Dispose();
            _selectedAccountField.Dispose();
            AccountSelectorItems.Dispose();
            InfoTooltipCommand?.Dispose();
        }

        /// <summary>
        /// Mutable value source that starts as null on the UI thread kind and is written only by
        /// OnSelectedAccountChanged.
        /// </summary>
        private class SelectedAccountDepositAssetNameValueSourceDummy : VariableValueSource<string>, IDepositAssetNameValueSource
        {
            public SelectedAccountDepositAssetNameValueSourceDummy() : base(null, ThreadKind.UI)
            {
            }
        }

        /// <summary>
        /// Mutable digits source starting at 0; its Dispose releases nothing.
        /// </summary>
        private class SelectedAccountDepositAssetDigitsValueSourceDummy : VariableValueSource<int>, IDepositAssetDigitsEagerValueSource
        {
            public SelectedAccountDepositAssetDigitsValueSourceDummy() : base(0, ThreadKind.UI)
            {
            }

            public void Dispose()
            {
            }
        }
    }
}
