/*
 * Singleton factory that holds the shared services an account selector needs and builds a new
 * AccountSelectorViewModel for each repository filter it is given. The injected services are
 * stored once and passed unchanged to every view model. Each view model then makes its own
 * repository, through the repository factory, and its own cancellation token, through the token
 * factory. Each created instance therefore has its own subscriptions and token, released by that
 * instance's Dispose.
 */
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections.Filtering;
using Common.ViewModels.Collections;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.ViewModels.Apps.CopyApp.Followers.PlantStatuses;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector
{
    /// <inheritdoc cref="IAccountSelectorViewModelFactory"/>
    [Export(InstanceKind.Single, "Copy", typeof(IAccountSelectorViewModelFactory))]
    public sealed class AccountSelectorViewModelFactory : IAccountSelectorViewModelFactory
    {
        private readonly IAccountSelectorItemViewModelFactory _accountSelectorItemViewModelFactory;

        /// <summary>
        /// Not called here; each created view model calls it with its own filter, so no repository
        /// is shared between selectors.
        /// </summary>
        private readonly IFactory<IRepositoryItemsFilter<ICIdTraderAccount>, ICopyAccountSelectorItemsRepository> _accountSelectorRepositoryFactory;
        private readonly ICopyAccountSelectorItemViewModelComparer _copyAccountSelectorItemViewModelComparer;
        private readonly IFactory<PlantStatus, IPlantStatusTooltipNotification> _plantStatusNotificationFactory;
        private readonly IPlantStatusProvider _plantStatusProvider;
        /// <summary>
        /// Passed through so that each view model creates a separate token. Disposing one selector
        /// cancels only its own plant status requests.
        /// </summary>
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;
        /// <summary>
        /// Shared source of the last login, which each view model uses to pick its initial
        /// selection.
        /// </summary>
        private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;
        private readonly IMobileRelayCommandFactory _relayCommandFactory;
        /// <summary>
        /// Used by created view models to match parent items against ParentAccountParameters in
        /// SetSelectedAccountByAccountParameters.
        /// </summary>
        private readonly IParentAccountCheckingService _parentAccountCheckingService;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountSelectorViewModelFactory" /> class.
        /// </summary>
        /// <param name="accountSelectorItemViewModelFactory">Factory for <see cref="IAccountSelectorItemViewModel"/> instances.</param>
        /// <param name="viewModelCollectionFactory">Factory for creating of the <see cref="IAccountSelectorItem"/>'s observable collection.</param>
        /// <param name="plantStatusProvider">Service for getting the broker plant status.</param>
        /// <param name="plantStatusNotificationFactory">Factory for creating a plant status tooltip notification.</param>
        /// <param name="privateCancellationTokenFactory">Factory for creating a private cancellation token.</param>
        /// <param name="copyAccountSelectorItemViewModelComparer">Comparer for the items in collection of copy account selector's items.</param>
        /// <param name="accountSelectorRepositoryFactory">Factory for selecting items for <paramref name="accountSelectorItemViewModelFactory"/>.</param>
        /// <param name="lastLoggedInUserInformationService">Service for getting the last logged in user information.</param>
        /// <param name="relayCommandFactory">A factory for creating commands.</param>
        public AccountSelectorViewModelFactory(IAccountSelectorItemViewModelFactory accountSelectorItemViewModelFactory,
                                               IViewModelCollectionFactory viewModelCollectionFactory,
                                               IPlantStatusProvider plantStatusProvider,
                                               IFactory<PlantStatus, IPlantStatusTooltipNotification> plantStatusNotificationFactory,
                                               IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                               ICopyAccountSelectorItemViewModelComparer copyAccountSelectorItemViewModelComparer,
                                               IFactory<IRepositoryItemsFilter<ICIdTraderAccount>, ICopyAccountSelectorItemsRepository> accountSelectorRepositoryFactory,
                                               ILastLoggedInUserInformationService lastLoggedInUserInformationService,
                                               IMobileRelayCommandFactory relayCommandFactory,
                                               IParentAccountCheckingService parentAccountCheckingService)
        {
            // Only stores the references. Nothing is created until Create is called, so building
            // the singleton factory has no side effects.
            _accountSelectorItemViewModelFactory = accountSelectorItemViewModelFactory;
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _plantStatusProvider = plantStatusProvider;
            _plantStatusNotificationFactory = plantStatusNotificationFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _copyAccountSelectorItemViewModelComparer = copyAccountSelectorItemViewModelComparer;
            _accountSelectorRepositoryFactory = accountSelectorRepositoryFactory;
            _lastLoggedInUserInformationService = lastLoggedInUserInformationService;
            _relayCommandFactory = relayCommandFactory;
            _parentAccountCheckingService = parentAccountCheckingService;
        }

        /// <inheritdoc/>
        public IAccountSelectorViewModel Create(IRepositoryItemsFilter<ICIdTraderAccount> itemsFilter)
        {
            // Each call returns a new, independent view model, even for the same filter. The
            // caller owns it and should dispose it so that its repository subscriptions and
            // pending status requests are released.
            return new AccountSelectorViewModel(itemsFilter,
                                                _accountSelectorRepositoryFactory,
                                                _accountSelectorItemViewModelFactory,
                                                _viewModelCollectionFactory,
                                                _plantStatusProvider,
                                                _plantStatusNotificationFactory,
                                                _privateCancellationTokenFactory,
                                                _copyAccountSelectorItemViewModelComparer,
                                                _lastLoggedInUserInformationService,
                                                _relayCommandFactory,
                                                _parentAccountCheckingService);
        }
    }
}
