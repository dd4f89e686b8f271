/*
 * Represents one linked trading account as a checkable list item. Title and short details come
 * from the display text provider and are refreshed whenever the account raises Updated. The item
 * is checked when the last logged-in login equals the account's TraderLogin, and this is rechecked
 * on each LoginChanged. IsLive and IsSwapFree are copied from the account once at construction. A
 * second Dispose call is reported through the dev-fail service instead of repeating the cleanup.
 */
using System;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Equality;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Accounts.Selector;

[System.Diagnostics.DebuggerDisplay("LinkedAccountViewModel: {Account.TraderLogin}, IsLive={Account.IsLive}")]
[Export(InstanceKind.PerDependency, typeof(ILinkedAccountViewModel))]
public sealed class LinkedAccountViewModel : CheckBoxItemViewModelBase, ILinkedAccountViewModel
{
    private readonly ICIdTraderAccountDisplayTextProvider _cIdTraderAccountDisplayTextProvider;
    private readonly IDevFailService _devFailService;
    private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;
    private readonly ICalculatedField<string> _shortDetailsText;
    /// <summary>
    /// Guards Dispose so that unsubscribing and base disposal happen only once.
    /// </summary>
    private bool _isDisposed;

    public LinkedAccountViewModel(ICIdTraderAccount account,
        ICIdTraderAccountDisplayTextProvider cIdTraderAccountDisplayTextProvider,
        IDevFailService devFailService,
        ILastLoggedInUserInformationService lastLoggedInUserInformationService)
    {
        Account = account;
        _cIdTraderAccountDisplayTextProvider = cIdTraderAccountDisplayTextProvider;
        _devFailService = devFailService;
        _lastLoggedInUserInformationService = lastLoggedInUserInformationService;

        IsLive = account.IsLive;
        IsSwapFree = account.IsSwapFree;
        _shortDetailsText = CalculatedFields.CreateCalculatedField(this, nameof(ShortDetailsText), CalculateShortDetailsText);

        // Title and check state are set before the subscriptions below, so the item has values
        // even if no event ever fires.
        UpdateTitle();
        UpdateIsChecked();

        // Dispose removes both subscriptions.
        Account.Updated += OnAccountUpdated;
        _lastLoggedInUserInformationService.LoginChanged += UpdateIsChecked;
    }

    public ICIdTraderAccount Account { get; }

    /// <summary>
    /// LiveDemoTextLinkedAccountViewModelComparer uses this to order named accounts before unnamed
    /// ones.
    /// </summary>
    public bool HasName => Account.AccountName.HasChars();

    public bool IsLive { get; }

    public bool IsSwapFree  { get; }

    public string ShortDetailsText => _shortDetailsText.Value;

    private void UpdateTitle()
    {
        Title = _cIdTraderAccountDisplayTextProvider.GetShortDisplayText(Account);
    }

    private void UpdateIsChecked()
    {
        // Example: if Login equals this account's TraderLogin, the item is checked; items built
        // from any other login are unchecked.
        IsChecked = _lastLoggedInUserInformationService.Login == Account.TraderLogin;
    }

    private void OnAccountUpdated()
    {
        UpdateTitle();
        _shortDetailsText.Refresh();
    }

    public override void Dispose()
    {
        if (_isDisposed)
        {
            // After a reported double dispose the method returns without touching the
            // subscriptions or the base state.
            _devFailService.FailIfNeeded("Double dispose is prohibited for LinkedAccountViewModel");
            return;
        }

        _isDisposed = true;

        Account.Updated -= OnAccountUpdated;
        _lastLoggedInUserInformationService.LoginChanged -= UpdateIsChecked;

        base.Dispose();
    }

    private string CalculateShortDetailsText()
    {
        return _cIdTraderAccountDisplayTextProvider.GetShortDetailsText(Account);
    }
}
