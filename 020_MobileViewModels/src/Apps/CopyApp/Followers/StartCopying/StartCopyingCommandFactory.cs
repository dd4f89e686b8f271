/*
 * Builds StartCopyingCommand instances by combining the shared services held here with the
 * per-screen inputs passed to Create.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    using Apps.CopyApp.Followers.RestartCopying;
    using Apps.CopyApp.Followers.StartCopying.Notifications;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Application;
    using Core.Framework.Extension.Cancellation;
    using Mobile.Domain.Copy.Followers.CopyingManagement;
    using Navigation;

    /// <summary>
    /// One shared factory holds the shared services; each screen supplies its own strategy,
    /// amount, validator and view model through Create.
    /// </summary>
    [Export(InstanceKind.Single,
        "Copy",
        typeof(IStartCopyingCommandFactory))]
    public sealed class StartCopyingCommandFactory : IStartCopyingCommandFactory
    {
        private readonly ICopyingManagementService _copyingManagementService;
        private readonly IDevFailService _devFailService;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// The token factory is kept rather than a token, so each command gets its own private
        /// cancellation token, and disposing one command cancels only that command's request.
        /// </summary>
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IStartCopyingNotificationsFactory _startCopyingNotificationsFactory;

        public StartCopyingCommandFactory(
            ICopyingManagementService copyingManagementService,
            IStartCopyingNotificationsFactory startCopyingNotificationsFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            INavigationService navigationService,
            IDevFailService devFailService)
        {
            _copyingManagementService = copyingManagementService;
            _startCopyingNotificationsFactory = startCopyingNotificationsFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _navigationService = navigationService;
            _devFailService = devFailService;
        }

        public IStartCopyingCommand Create(
            IStrategyContext strategyContext, 
            IAmountVariableValueSource amountValueSource,
            IStartCopyingViewModelValidator startCopyingViewModelValidator,
            IStartCopyingViewModel startCopyingViewModel)
        {
            // The constructor takes the validator third and the copying service fourth, unlike
            // Create's order, so keep the arguments matched by position when changing either
            // signature. Each call returns a new command that has already subscribed to the given
            // view model and strategy context. The caller owns it and must Dispose it to remove
            // those handlers and cancel a pending start.
            return new StartCopyingCommand(
                strategyContext,
                amountValueSource,
                startCopyingViewModelValidator,
                _copyingManagementService, 
                startCopyingViewModel,
                _navigationService,
                _startCopyingNotificationsFactory,
                _privateCancellationTokenFactory,
                _devFailService);
        }
    }
}
