/*
 * A singleton factory that holds the shared navigation service and account-switch event source. It
 * builds a separate auto-close service for each screen from the given setting, the screen and the
 * follower provider.
 */
using Common.Domain.Account;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.AutoCloseFollowerScreen
{
	[Export(InstanceKind.Single, "Copy", typeof(IAutoCloseFollowerScreenServiceFactory))]
	public class AutoCloseFollowerScreenServiceFactory : IAutoCloseFollowerScreenServiceFactory
	{
		private readonly ITradingAccountSwitchedEventSource _accountSwitchedEventSource;
		private readonly INavigationService _navigationService;

		public AutoCloseFollowerScreenServiceFactory(INavigationService navigationService,
		                                             ITradingAccountSwitchedEventSource accountSwitchedEventSource)
		{
			_navigationService         = navigationService;
			_accountSwitchedEventSource = accountSwitchedEventSource;
		}

		public IAutoCloseFollowerScreenService Create(AutoCloseFollowerScreenSettings autoCloseFollowerScreenSetting,
		                                              IFullScreenViewModel screenViewModel,
		                                              IRepositoryItemProvider<IFollower> followerProvider)
		{
			// Each call creates a new service that subscribes right away and may close the screen
			// before it returns. The call must run on the main thread, and the caller must call
			// the service's Dispose to detach its handlers.
			return new AutoCloseFollowerScreenService(screenViewModel, followerProvider, _navigationService, autoCloseFollowerScreenSetting, _accountSwitchedEventSource);
		}
	}
}
