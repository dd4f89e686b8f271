/*
 * Mobile version of the switch-to-live-account service. It passes the provider, connection manager
 * and live-account creation settings to the base class, and overrides two of its hooks. One hook
 * opens the live-account page through the page service. The other records an analytics event for
 * the switch, built from the trader credentials.
 */
using System.Threading;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.GuiSettings;
using Common.ViewModels.Services.Accounts;
using Core.Container.Attributes;
using Core.GuiSettings.Model.AccountCreation;
using Mobile.Domain.Analytic.Events;
using Mobile.ViewModels.Login.Live;

namespace Mobile.ViewModels.Services.Accounts
{
    [Export(InstanceKind.Single, typeof(ISwitchToLiveAccountService))]
    public class SwitchToLiveAccountService : SwitchToLiveAccountServiceBase
    {
        private readonly IAnalyticService _analyticService;
        private readonly IOpenLiveAccountPageService _openLiveAccountPageService;

        public SwitchToLiveAccountService(ISwitchToLiveAccountProvider switchToLiveAccountProvider, 
            IOpenLiveAccountPageService openLiveAccountPageService,
            IConnectionManager connectionManager,
            IGuiSettings<CreateLiveAccountSettingsSection> createLiveAccountSettings,
            IAnalyticService analyticService) : base(switchToLiveAccountProvider, connectionManager, createLiveAccountSettings)
        {
            _openLiveAccountPageService = openLiveAccountPageService;
            _analyticService = analyticService;
        }

        protected override void ShowCreateLiveAccount()
        {
            // The page is not shown directly but handed to InvokeOnceWhenReady. With
            // CancellationToken.None, this class cannot cancel a call that is still waiting.
            _openLiveAccountPageService.InvokeOnceWhenReady(() => { _openLiveAccountPageService.ShowOpenLiveAccountPage(); }, CancellationToken.None);
        }

        protected override void OnSwitchToLiveAccount(ITraderCredentials traderCredentials)
        {
            // The event is built from the credentials passed to this hook and carries no other
            // state from this service.
            _analyticService.Track(new MobileAccountSwitchedAnalyticEvent(traderCredentials));
        }
    }
}
