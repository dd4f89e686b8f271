/*
 * Creates one statement row view model per follower, handing each the shared email statement
 * service, parent accounts repository and command factory. Registered with the container under its
 * interface as InstanceKind.Single; it keeps no reference to what it creates, so the caller owns
 * each row and must dispose it.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
    [Export(InstanceKind.Single, typeof(IEmailStatementItemViewModelFactory))]
    public class EmailStatementItemViewModelFactory : IEmailStatementItemViewModelFactory
    {
        private readonly IAsyncMobileRelayCommandFactory _asyncMobileRelayCommandFactory;
        private readonly IEmailStatementService _emailStatementService;
        private readonly IParentAccountsRepository _parentAccountsRepository;

        public EmailStatementItemViewModelFactory(IEmailStatementService emailStatementService,
            IParentAccountsRepository parentAccountsRepository,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory)
        {
            _emailStatementService = emailStatementService;
            _parentAccountsRepository = parentAccountsRepository;
            _asyncMobileRelayCommandFactory = asyncMobileRelayCommandFactory;
        }

        /// <summary>
        /// Used by the group view model's sorted collection as its item factory, so it runs once
        /// for each follower that enters the collection.
        /// </summary>
        public IEmailStatementItemViewModel Create(IFollower follower)
        {
            return new EmailStatementItemViewModel(follower, _emailStatementService, _parentAccountsRepository, _asyncMobileRelayCommandFactory);
        }
    }
}
