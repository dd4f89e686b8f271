/*
 * A navigation command that opens the stop-copying screen for one follower. It is enabled only
 * while the follower is Started and its strategy provider is not Deleted. Because availability
 * depends on both objects, it listens to Updated on each of them to re-raise CanExecuteChanged,
 * and Dispose removes those handlers before the base disposal runs.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying
{
    using Mobile.Domain.Copy.Followers;
    using Mobile.Domain.Copy.StrategyProviders;
    using Mobile.ViewModels.Commands;
    using Mobile.ViewModels.Navigation;
    using Core.Container.Attributes;

    [Export(InstanceKind.PerDependency, "Copy", typeof(IStopCopyingCommand))]
    public class StopCopyingCommand : Mobile.ViewModels.Commands.NavigationCommand, IStopCopyingCommand
    {
        private readonly IFollower _follower;

        public StopCopyingCommand(IFollower follower,
                                  INavigationService navigationService,
                                  IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource)
            : base(() => Execute(follower, navigationService),
                   () => CanExecute(follower),
                   uiBackStackMainThreadEventSource,
                   navigationService)
        {
            _follower = follower;

            _follower.Updated += RaiseCanExecuteChanged;
            _follower.StrategyProvider.Updated += RaiseCanExecuteChanged;
        }

        private static void Execute(IFollower follower, INavigationService navigationService)
        {
            // The follower object itself is handed to the stop-copying screen through its
            // parameter.
            navigationService.Push(typeof(StopCopyingViewModel), new StopCopyingViewModelParameter{ Follower = follower});
        }

        private static bool CanExecute(IFollower follower)
        {
            // A Deleted provider takes precedence over status: a Started follower whose provider
            // is Deleted still gets false.
            if (follower.StrategyProvider.Status == StrategyProviderStatus.Deleted)
                return false;

            return follower.FollowerStatus == FollowerStatus.Started;
        }

        public override void Dispose()
        {
            _follower.Updated -= RaiseCanExecuteChanged;
            _follower.StrategyProvider.Updated -= RaiseCanExecuteChanged;

            base.Dispose();
        }
    }
}
