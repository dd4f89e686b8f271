/*
 * Shows the live-account page and, alongside the inherited ready status, reports whether creation
 * is allowed and whether the create tab opens a web page.
 */
using Common.Domain.Application.Ready;

namespace Mobile.ViewModels.Login.Live
{
    public interface IOpenLiveAccountPageService : IReadyStatusProviderExtended
    {
        bool IsLiveAccountCreationAllowed { get; }
        bool CreateAccountTabOpensWebPage { get; }

        void ShowOpenLiveAccountPage();
    }
}
