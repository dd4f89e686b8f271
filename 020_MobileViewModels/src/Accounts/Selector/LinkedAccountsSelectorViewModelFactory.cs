/*
 * Singleton factory that creates a new account selector view model on each call. It stores the
 * shared services every selector needs and passes them to the LinkedAccountsSelectorViewModel
 * constructor, together with a repository filter derived from the requested
 * AccountSelectorFilterType. Each selector builds its own filtered collection and dummy item
 * through the injected factories, while the services themselves are shared by all selectors.
 */
using Common.Domain.Analytic;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Repositories.Account;
using Common.Domain.Repositories.Collections.Filtering;
using Common.ViewModels.Collections;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Accounts.Selector;

/// <summary>
/// Registered as a single instance, so the stored dependencies live as long as the container. The
/// factory keeps no reference to the selectors it returns, so disposing them is up to the caller.
/// </summary>
[Export(InstanceKind.Single, typeof(ILinkedAccountsSelectorViewModelFactory))]
public class LinkedAccountsSelectorViewModelFactory : ILinkedAccountsSelectorViewModelFactory
{
    private readonly IAnalyticService _analyticService;
    private readonly ICIdTraderAccountToTraderCredentialsTranslator _cIdTraderAccountToTraderCredentialsTranslator;
    private readonly IConnectionManager _connectionManager;
    private readonly IDefaultItemCollectionWrapperFactory _defaultItemCollectionWrapperFactory;
    /// <summary>
    /// Each selector uses this to create its dummy item, the fallback selection when no account
    /// matches the last login.
    /// </summary>
    private readonly IFactory<IDummyLinkedAccountViewModel> _dummyLinkedAccountsViewModelFactory;
    private readonly IFilteredRepositoryItemsCollectionFactory _filteredRepositoryItemsCollectionFactory;
    private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;
    /// <summary>
    /// Turns each filtered account into a list item inside a selector's sorted collection.
    /// </summary>
    private readonly IFactory<ICIdTraderAccount, ILinkedAccountViewModel> _linkedAccountViewModelFactory;
    private readonly IMainMenuVisibilityService _mainMenuVisibilityService;
    private readonly IViewModelCollectionFactory _viewModelCollectionFactory;
    /// <summary>
    /// Its Accounts collection is the source that each selector's filter narrows down.
    /// </summary>
    private readonly IVisibleLinkedAccountRepository _visibleLinkedAccountRepository;

    public LinkedAccountsSelectorViewModelFactory(IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
                                                  IVisibleLinkedAccountRepository visibleLinkedAccountRepository,
                                                  ILastLoggedInUserInformationService lastLoggedInUserInformationService,
                                                  IConnectionManager connectionManager,
                                                  IMainMenuVisibilityService mainMenuVisibilityService,
                                                  IViewModelCollectionFactory viewModelCollectionFactory,
                                                  IFactory<IDummyLinkedAccountViewModel> dummyLinkedAccountsViewModelFactory,
                                                  IFactory<ICIdTraderAccount, ILinkedAccountViewModel> linkedAccountViewModelFactory,
                                                  IDefaultItemCollectionWrapperFactory defaultItemCollectionWrapperFactory,
                                                  ICIdTraderAccountToTraderCredentialsTranslator cIdTraderAccountToTraderCredentialsTranslator,
                                                  IAnalyticService analyticService)
    {
        _filteredRepositoryItemsCollectionFactory = filteredRepositoryItemsCollectionFactory;
        _visibleLinkedAccountRepository = visibleLinkedAccountRepository;
        _lastLoggedInUserInformationService = lastLoggedInUserInformationService;
        _connectionManager = connectionManager;
        _mainMenuVisibilityService = mainMenuVisibilityService;
        _viewModelCollectionFactory = viewModelCollectionFactory;
        _dummyLinkedAccountsViewModelFactory = dummyLinkedAccountsViewModelFactory;
        _linkedAccountViewModelFactory = linkedAccountViewModelFactory;
        _defaultItemCollectionWrapperFactory = defaultItemCollectionWrapperFactory;
        _cIdTraderAccountToTraderCredentialsTranslator = cIdTraderAccountToTraderCredentialsTranslator;
        _analyticService = analyticService;
    }

    /// <summary>
    /// Defaults to AllAccounts. The filter is rebuilt with ToRepositoryItemsFilter on every call,
    /// so selectors with different filter types can exist side by side.
    /// </summary>
    public ILinkedAccountsSelectorViewModel Create(AccountSelectorFilterType filterType = AccountSelectorFilterType.AllAccounts)
    {
        // Arguments follow the selector constructor's parameter order, with the converted filter
        // first. Adding a dependency to the selector needs a matching field, constructor parameter
        // and argument here.
        return new LinkedAccountsSelectorViewModel(filterType.ToRepositoryItemsFilter(), _filteredRepositoryItemsCollectionFactory, _visibleLinkedAccountRepository,
                                                   _lastLoggedInUserInformationService, _connectionManager, _mainMenuVisibilityService, _viewModelCollectionFactory,
                                                   _dummyLinkedAccountsViewModelFactory, _linkedAccountViewModelFactory, _defaultItemCollectionWrapperFactory, _cIdTraderAccountToTraderCredentialsTranslator, _analyticService);
    }
}
