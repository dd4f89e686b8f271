/*
 * Holds the linked accounts shown in an account selector and the currently selected one, and
 * switches the session to another account when the selection changes. Repository accounts pass
 * through the given filter and become item view models, sorted by the live/name/title comparer.
 * The sorted list is wrapped with a dummy item. CurrentAccount is recomputed from the last
 * logged-in login whenever the login or the account list changes. Selecting an account whose login
 * differs from the current one closes the main menu and logs in to it with the PellaRo method,
 * tracking an analytic event on success.
 */
using System;
using System.Linq;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Account;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.ViewModels.Collections;
using Common.ViewModels.Collections.Sorting;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Domain.Analytic.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Accounts.Selector;

public class LinkedAccountsSelectorViewModel : ViewModel, ILinkedAccountsSelectorViewModel
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger("LinkedAccountsSelectorViewModel");
    private readonly IDefaultItemCollectionWrapper<ILinkedAccountViewModel> _accounts;
    private readonly IAnalyticService _analyticService;
    private readonly ICIdTraderAccountToTraderCredentialsTranslator _cIdTraderAccountToTraderCredentialsTranslator;
    private readonly IConnectionManager _connectionManager;
    /// <summary>
    /// Thread-safe holder of the selection; its change callback, OnCurrentAccountChanged, may start
    /// a login.
    /// </summary>
    private readonly IMobileThreadSafeField<ILinkedAccountViewModel> _currentAccount;
    private readonly IDummyLinkedAccountViewModel _dummyLinkedAccountViewModel;
    private readonly IFilteredRepositoryItemsCollection<ICIdTraderAccount> _filteredAccounts;
    private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;
    private readonly IMainMenuVisibilityService _mainMenuVisibilityService;

    public LinkedAccountsSelectorViewModel(IRepositoryItemsFilter<ICIdTraderAccount> accountRepositoryItemsFilter,
                                           IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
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
        _lastLoggedInUserInformationService = lastLoggedInUserInformationService;
        _mainMenuVisibilityService = mainMenuVisibilityService;
        _cIdTraderAccountToTraderCredentialsTranslator = cIdTraderAccountToTraderCredentialsTranslator;
        _analyticService = analyticService;
        _connectionManager = connectionManager;
        _dummyLinkedAccountViewModel = dummyLinkedAccountsViewModelFactory.Create();
        // This selector owns the filtered view and disposes it last in Dispose.
        _filteredAccounts = filteredRepositoryItemsCollectionFactory.Create(visibleLinkedAccountRepository.Accounts, accountRepositoryItemsFilter);

        // One item is created per filtered account by the injected factory and kept sorted with
        // LiveDemoTextLinkedAccountViewModelComparer. The Title property name is also passed to
        // the collection.
        ISortedViewModelCollection<ILinkedAccountViewModel> accounts =
            viewModelCollectionFactory.CreateSorted(_filteredAccounts, linkedAccountViewModelFactory.Create, new LiveDemoTextLinkedAccountViewModelComparer(), nameof(ILinkedAccountViewModel.Title));

        // The dummy item is the wrapper's default item, and GetCurrentAccount also returns it when
        // no item matches the login.
        _accounts = defaultItemCollectionWrapperFactory.Create(accounts, _dummyLinkedAccountViewModel);
        Accounts = _accounts.AsUIThreadCollection();

        // _accounts must already be assigned here, because GetCurrentAccount reads it to compute
        // the initial value.
        _currentAccount = MobileThreadSafeFields.CreateMutable(this, GetCurrentAccount(), OnCurrentAccountChanged);

        _lastLoggedInUserInformationService.LoginChanged += UpdateCurrentAccount;
        _accounts.Changed += UpdateCurrentAccount;
        UpdateCurrentAccount();
    }

    public UIThreadCollection<ILinkedAccountViewModel> Accounts { get; }

    public ILinkedAccountViewModel CurrentAccount
    {
        get => _currentAccount.Get();
        set => _currentAccount.Set(value, nameof(CurrentAccount));
    }

    private void OnCurrentAccountChanged(ILinkedAccountViewModel accountViewModel)
    {
        // Nothing happens for null, for an item without an Account, or when the chosen account is
        // already the logged-in one. Because GetCurrentAccount only returns the item matching
        // Login, this check stops UpdateCurrentAccount from triggering a login when it just
        // reselects the current account.
        if (accountViewModel?.Account == null ||
            accountViewModel.Account.TraderLogin == _lastLoggedInUserInformationService.Login)
        {
            return;
        }

        LoginToAccount(accountViewModel);
    }

    private ILinkedAccountViewModel GetCurrentAccount()
    {
        // Example: with Login "1001" and items for 1001 and 2002, the 1001 item is returned; with
        // Login "3003" the dummy item is returned.
        return _accounts?.FirstOrDefault(x => x.Account?.TraderLogin == _lastLoggedInUserInformationService.Login) ?? _dummyLinkedAccountViewModel;
    }

    private void UpdateCurrentAccount()
    {
        CurrentAccount = GetCurrentAccount();
    }

    /// <summary>
    /// Called from the selection callback without being awaited. Only a successful login tracks
    /// MobileAccountSwitchedAnalyticEvent; on failure the method just returns.
    /// </summary>
    private async void LoginToAccount(ILinkedAccountViewModel linkedAccountViewModel)
    {
        _logger.Info("LoginToAccount with PellaRo");

        // The menu is closed before the login starts, whatever the outcome.
        _mainMenuVisibilityService.IsOpened = false;

        ICIdTraderAccount cIdTraderAccount = linkedAccountViewModel.Account;

        // The translator derives the credentials from the selected account, and the same
        // credentials are reused for the analytic event.
        ITraderCredentials credentials = _cIdTraderAccountToTraderCredentialsTranslator.Translate(cIdTraderAccount);
        var result = await _connectionManager.LoginToServer(credentials, AuthenticationMethod.PellaRo).AsTaskWithoutException();

        if (result.Succeed)
        {
            _analyticService.Track(new MobileAccountSwitchedAnalyticEvent(credentials));
        }
    }

    public void Dispose()
    {
        // Disposal order: event handlers first, then the selection field, the UI collection, the
        // dummy item, and finally the filtered source collection.
        _lastLoggedInUserInformationService.LoginChanged -= UpdateCurrentAccount;
        _accounts.Changed -= UpdateCurrentAccount;
        _currentAccount.Dispose();
        Accounts.Dispose();
        _dummyLinkedAccountViewModel.Dispose();
        _filteredAccounts.Dispose();
    }
}
