/*
 * A command that opens the equity stop-loss screen for one follower. It is enabled only while the
 * strategy provider is not disabled, the follower's equity value is above zero and the follower
 * status is Started. It listens to the follower, its strategy provider and an equity value source
 * it builds for that follower, and re-raises can-execute on any of them. Dispose detaches all
 * three handlers and disposes the value source it owns.
 */
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss
{
	[Export(InstanceKind.PerDependency, "Copy", typeof(ISetEquityStopLossCommand))]
	public class SetEquityStopLossCommand : MobileCommandBase, ISetEquityStopLossCommand
	{
		private readonly ActionMenuLocation _actionMenuLocation;
		private readonly IFollower _follower;
		private readonly IFollowerEquityValueSource _followerEquityValueSource;
		private readonly INavigationService _navigationService;
		private readonly IStrategyProvider _strategyProvider;

		public SetEquityStopLossCommand(IFollower follower,
			ActionMenuLocation actionMenuLocation,
			INavigationService navigationService,
			IFollowerEquityValueSourceFactory followerEquityValueSourceFactory) : base(true)
		{
			_follower = follower; 
			_actionMenuLocation = actionMenuLocation;
			_follower.Updated += RaiseCanExecuteChanged;

			// The provider is captured once, so Dispose detaches from the same instance that was
			// subscribed here, whatever the follower property returns later.
			_strategyProvider = _follower.StrategyProvider;
			_strategyProvider.Updated += RaiseCanExecuteChanged;

			_navigationService = navigationService;

			// The command creates this source for this one follower and so owns it; Dispose
			// disposes it.
			_followerEquityValueSource = followerEquityValueSourceFactory.Create(_follower);
			_followerEquityValueSource.Invalidated += OnFollowerEquityValueSourceInvalidated;
		}

		private void OnFollowerEquityValueSourceInvalidated()
		{
			RaiseCanExecuteChanged();
		}

		protected override void ExecuteForMainThread()
		{
			// The pushed screen gets only the follower's id and the menu location, not the
			// follower object.
			var parameter = new SetEquityStopLossViewModelParameter
			{
				FollowerId = _follower.Id,
				ActionMenuLocation = _actionMenuLocation
			};

			_navigationService.Push(typeof(SetEquityStopLossViewModel), parameter);
		}

		protected override bool CanExecuteForMainThread()
		{
			// A disabled provider wins before equity is read: equity 500 with status Started still
			// gives false.
			if (_strategyProvider.Status == StrategyProviderStatus.Disabled)
			{
				return false;
			}

			// Both must hold, so an equity value of 0 disables the command even for a started
			// follower.
			return _followerEquityValueSource.Value > 0 &&
			       _follower.FollowerStatus == FollowerStatus.Started;
		}

		public override void Dispose()
		{
			_follower.Updated -= RaiseCanExecuteChanged;
			_followerEquityValueSource.Invalidated -= OnFollowerEquityValueSourceInvalidated;
			_strategyProvider.Updated -= RaiseCanExecuteChanged;
			// The source is disposed only after its handler is removed, and base disposal runs
			// last.
			_followerEquityValueSource.Dispose();

			base.Dispose();
		}
	}
}
