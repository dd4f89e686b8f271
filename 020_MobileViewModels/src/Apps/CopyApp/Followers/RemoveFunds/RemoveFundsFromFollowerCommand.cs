/*
 * Command that opens the remove-funds screen for one follower by pushing RemoveFundsViewModel with
 * the follower's id and the action menu location. It can execute unless the follower's status is
 * Stopping. It re-raises CanExecuteChanged whenever the follower reports an update, so its
 * availability follows status changes. Dispose detaches that handler before calling the base
 * disposal.
 */
using Core.Container.Attributes;
using Common.Domain.Equality;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IRemoveFundsFromFollowerCommand))]
    public class RemoveFundsFromFollowerCommand : NavigationCommand, IRemoveFundsFromFollowerCommand
    {
        private readonly IFollower _follower;

        /// <summary>
        /// The static helpers receive the follower and navigation service through the lambdas'
        /// captured constructor arguments rather than through fields.
        /// </summary>
        public RemoveFundsFromFollowerCommand(IFollower follower, ActionMenuLocation actionMenuLocation,
                                              IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource, INavigationService navigationService)
            : base(() => RemoveFunds(follower, actionMenuLocation, navigationService),
                   () => CanRemoveFundsCommandExecute(follower), uiBackStackMainThreadEventSource, navigationService)
        {
            _follower = follower;
            _follower.Updated += RaiseCanExecuteChanged;
        }

        private static bool CanRemoveFundsCommandExecute(IFollower follower)
        {
            return follower.FollowerStatus != FollowerStatus.Stopping;
        }

        private static void RemoveFunds(IFollower follower, ActionMenuLocation actionMenuLocation, INavigationService navigationService)
        {
            // Only the follower's id is passed, not the follower object, so the pushed screen
            // receives the identifier alone.
            navigationService.Push(typeof(RemoveFundsViewModel), new RemoveFundsViewModelParameter
                                                                {
                                                                    FollowerId         = follower.Id,
                                                                    ActionMenuLocation = actionMenuLocation
                                                                });
        }

        public override void Dispose()
        {
            _follower.Updated -= RaiseCanExecuteChanged;
            base.Dispose();
        }
    }
}
