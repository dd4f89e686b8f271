/*
 * A navigation command that opens the add-funds screen for one follower. It passes the follower
 * and the menu location in an AddFundsViewModelParameter. It listens to Updated on both the
 * follower and its strategy provider so that the enabled state is re-evaluated when either one
 * changes. Dispose detaches both handlers before the base class disposes.
 */
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds
{
	/// <summary>
	/// PerDependency, so each follower gets its own instance and event
	/// subscriptions.
	/// </summary>
	[Export(InstanceKind.PerDependency, "Copy", typeof(IAddFundsToFollowerCommand))]
	public class AddFundsToFollowerCommand : NavigationCommand, IAddFundsToFollowerCommand
	{
		private readonly IFollower _follower;

		public AddFundsToFollowerCommand(IFollower follower,
		                                 ActionMenuLocation actionMenuLocation,
		                                 INavigationService navigationService,
		                                 IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource) : base(
			() => {Execute(follower, actionMenuLocation, navigationService);},
			() => CanExecuteForMainThread(follower),
			uiBackStackMainThreadEventSource,
			navigationService)
		{
			_follower                      =  follower;
			_follower.Updated              += RaiseCanExecuteChanged;
			_follower.StrategyProvider.Updated += RaiseCanExecuteChanged;
		}

		private static bool CanExecuteForMainThread(IFollower follower)
		{
			// Enabled only when the provider status is On and the follower is not stopped out.
			return follower.StrategyProvider.Status == StrategyProviderStatus.Started &&
			       follower.FollowerStatus != FollowerStatus.Stopped;
		}

		private static void Execute(IFollower follower,
		                            ActionMenuLocation actionMenuLocation,
		                            INavigationService navigationService)
		{
			var parameter = new AddFundsViewModelParameter
			                 {
				                 Follower           = follower,
				                 ActionMenuLocation = actionMenuLocation
			                 };
			// The new screen reads the follower and the menu location from this parameter.
			navigationService.Push(typeof(AddFundsViewModel), parameter);
		}

		public override void Dispose()
		{
			// Handlers come off before base.Dispose so that no CanExecuteChanged is raised on a
			// disposed command.
			_follower.Updated                  -= RaiseCanExecuteChanged;
			_follower.StrategyProvider.Updated -= RaiseCanExecuteChanged;
			base.Dispose();
		}
	}
}
