using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Accounts.Selector
{
    /// <summary>
    /// The row shown while no linked account is known yet: it describes the last logged-in account
    /// and opens the account selector.
    /// </summary>
    public interface IDummyLinkedAccountViewModel : ILinkedAccountViewModel
    {
        IMobileCommand ShowAccountSelectorCommand { get; }
    }
}
