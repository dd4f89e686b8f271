/*
 * Creates a statement group view model from a title and a follower repository, supplying the
 * dependencies the group and its rows need. The email statement service and command factory it
 * holds are shared by every group it makes, and the row factory it passes on builds each group's
 * rows. Registered with the container under its interface as InstanceKind.Single; each Create
 * returns a new group, which the caller must dispose to release its follower subscriptions.
 */
using Common.Domain.Repositories.Collections;
using Common.ViewModels.Collections;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
    [Export(InstanceKind.Single, typeof(IEmailStatementsGroupViewModelFactory))]
    public class EmailStatementsGroupViewModelFactory : IEmailStatementsGroupViewModelFactory
    {
        private readonly IAsyncMobileRelayCommandFactory _asyncMobileRelayCommandFactory;
        private readonly IEmailStatementItemViewModelFactory _emailStatementItemViewModelFactory;
        private readonly IEmailStatementService _emailStatementService;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;

        public EmailStatementsGroupViewModelFactory(IEmailStatementService emailStatementService,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IEmailStatementItemViewModelFactory emailStatementItemViewModelFactory,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory)
        {
            _emailStatementService = emailStatementService;
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _emailStatementItemViewModelFactory = emailStatementItemViewModelFactory;
            _asyncMobileRelayCommandFactory = asyncMobileRelayCommandFactory;
        }

        /// <summary>
        /// The returned group stays subscribed to the given repository until it is disposed.
        /// </summary>
        public ICheckBoxTreeGroupViewModel Create(string title, IRepositoryItems<IFollower> followers)
        {
            return new EmailStatementsGroupViewModel(title, followers, _emailStatementService,
                _emailStatementItemViewModelFactory, _viewModelCollectionFactory, _asyncMobileRelayCommandFactory);
        }
    }
}
