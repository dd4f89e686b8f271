using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Accounts.EmailConfirmation;

/// <summary>
/// A nullable flag, presumably null while unknown, bound to the main thread.
/// </summary>
public class IsLoggedInUserEmailConfirmedValueSource : ValueSource<bool?>
{
    public IsLoggedInUserEmailConfirmedValueSource() : base(ThreadKind.Main)
    {
    }
}
