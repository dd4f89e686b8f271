/*
 * Closes one full-screen view model when the trading account is switched, or when the follower
 * data is ready and no longer meets the chosen setting. The constructor must run on the main
 * thread. It subscribes to both events and then checks at once, so a follower that is already
 * missing closes the screen during construction. Dispose, also on the main thread, detaches both
 * handlers.
 */
using System;
using Common.Domain.Account;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Repositories;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.AutoCloseFollowerScreen
{
	public class AutoCloseFollowerScreenService : IAutoCloseFollowerScreenService
	{
		private readonly ITradingAccountSwitchedEventSource _accountSwitchedEventSource;
		private readonly AutoCloseFollowerScreenSettings _autoCloseFollowerScreenSettings;
		private readonly IRepositoryItemProvider<IFollower> _followerProvider;
		private readonly INavigationService _navigationService;
		private readonly IFullScreenViewModel _screenViewModel;

		public AutoCloseFollowerScreenService(IFullScreenViewModel screenViewModel,
		                                      IRepositoryItemProvider<IFollower> repositoryItemProvider,
		                                      INavigationService navigationService,
		                                      AutoCloseFollowerScreenSettings autoCloseFollowerScreenSettings,
		                                      ITradingAccountSwitchedEventSource accountSwitchedEventSource)
		{
			ThreadAssert.IsMain();

			_screenViewModel             = screenViewModel;
			_followerProvider            = repositoryItemProvider;
			_navigationService           = navigationService;
			_autoCloseFollowerScreenSettings = autoCloseFollowerScreenSettings;
			_accountSwitchedEventSource  = accountSwitchedEventSource;
			_accountSwitchedEventSource.AccountSwitched += OnAccountSwitched;
			_followerProvider.ItemUpdatedOrReplaced     += CloseScreenIfNeeded;
			CloseScreenIfNeeded();
		}

		private void OnAccountSwitched()
		{
			// An account switch closes the screen whatever the setting is.
			_navigationService.Close(_screenViewModel);
		}

		private void CloseScreenIfNeeded()
		{
			// While the provider is not ready the screen stays open, and the check runs again on
			// the next ItemUpdatedOrReplaced.
			if (!_followerProvider.IsReady)
				return;

			switch (_autoCloseFollowerScreenSettings)
			{
				case AutoCloseFollowerScreenSettings.CloseIfFollowerIsMissing:
					if (_followerProvider.Item == null)
					{
						_navigationService.Close(_screenViewModel);
						return;
					}
					break;

				case AutoCloseFollowerScreenSettings.CloseIfFollowerAndStrategyProviderDetailsIsMissing:
					// This mode also closes the screen when the strategy provider's status is
					// anything other than Started.
					if ((_followerProvider.Item == null) || (_followerProvider.Item?.StrategyProvider.Status != StrategyProviderStatus.Started))
					{
						_navigationService.Close(_screenViewModel);
						return;
					}
					break;

				// An unknown setting throws here, which also includes the initial check in the
				// constructor.
				default: throw new ArgumentOutOfRangeException();
			}
		}

		public void Dispose()
		{
			ThreadAssert.IsMain();

			_followerProvider.ItemUpdatedOrReplaced -= CloseScreenIfNeeded;
			_accountSwitchedEventSource.AccountSwitched -= OnAccountSwitched;
		}
	}
}
