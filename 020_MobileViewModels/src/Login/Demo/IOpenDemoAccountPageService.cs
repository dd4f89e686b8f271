/*
 * Ready-status provider with two demo-account flags and a method that shows the open-demo-account
 * page.
 */
using Common.Domain.Application.Ready;

namespace Mobile.ViewModels.Login.Demo
{
    public interface IOpenDemoAccountPageService: IReadyStatusProviderExtended
    {
        bool IsDemoAccountCreationAllowed { get; }
        bool CreateAccountTabOpensWebPage { get; }

        void ShowOpenDemoAccountPage();
    }
}
