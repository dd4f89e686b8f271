/*
 * Exposes a command that restarts copying for one follower through the restart service. The
 * command is enabled only when the follower's strategy provider has details, the provider is
 * started, the follower is stopped, and collateral is not over. The constructor subscribes to both
 * the follower's and the provider's Updated events so that availability is re-evaluated whenever
 * either changes. Dispose removes those handlers.
 */
using Common.Domain.Equality;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IRestartCopyingCommand))]
    public class RestartCopyingCommand : MobileCommandBase, IRestartCopyingCommand
    {
        private readonly IFollower _follower;
        private readonly IRestartCopyingService _restartCopyingService;

        public RestartCopyingCommand(IFollower follower, IRestartCopyingService restartCopyingService) : base(true)
        {
            _follower = follower;
            _follower.Updated += RaiseCanExecuteChanged;
            _follower.StrategyProvider.Updated += RaiseCanExecuteChanged;
            _restartCopyingService = restartCopyingService;
        }

        /// <summary>
        /// Fire-and-forget, and it passes PublicCancellationToken.None, so disposing the command
        /// does not cancel a restart already in flight.
        /// </summary>
        protected override async void ExecuteForMainThread()
        {
            await _restartCopyingService.RestartCopyingAsync(_follower, PublicCancellationToken.None);
        }

        protected override bool CanExecuteForMainThread()
        {
            // All four conditions must hold. For example, a running follower or a provider without
            // loaded Details keeps the command disabled.
            var canExecute = _follower.StrategyProvider.Details != null &&
                             _follower.StrategyProvider.Status == StrategyProviderStatus.Started &&
                             _follower.FollowerStatus == FollowerStatus.Stopped &&
                             !_follower.IsCollateralOver;
            return canExecute;
        }

        public override void Dispose()
        {
            // Unsubscribing from both events before base disposal stops the long-lived follower
            // from keeping this command alive and calling into a disposed command.
            _follower.Updated -= RaiseCanExecuteChanged;
            _follower.StrategyProvider.Updated -= RaiseCanExecuteChanged;

            base.Dispose();
        }
    }
}
