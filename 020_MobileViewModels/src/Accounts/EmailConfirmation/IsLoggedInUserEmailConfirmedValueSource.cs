using Common.Domain.Connection;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Accounts.EmailConfirmation;

/// <summary>
/// A nullable flag, presumably null while unknown, bound to the main thread.
/// </summary>
public class IsLoggedInUserEmailConfirmedValueSource : ValueSource<bool?>
{
    private readonly ICIdLoggedInUserService _loggedInUserService;

    public IsLoggedInUserEmailConfirmedValueSource() : base(ThreadKind.Main)
    {
    }

    /// <summary>
    /// Follows the logged-in user's profile; the subscription lasts as long as the service.
    /// </summary>
    public IsLoggedInUserEmailConfirmedValueSource(ICIdLoggedInUserService loggedInUserService) : this()
    {
        _loggedInUserService = loggedInUserService;
        _loggedInUserService.ProfileUpdated += Invalidate;
    }

    /// <summary>
    /// Null while no user is logged in, or when no user service was given.
    /// </summary>
    protected override bool? CalculateValue()
    {
        return _loggedInUserService?.LoggedInUser?.IsEmailConfirmed;
    }
}
