/*
 * Page view model for the email statements screen, listing followers in two check-box tree groups,
 * active and stopped, each built by the group factory. Groups stays null until the
 * started-follower repository reports ready. The constructor tries to build them once, and the
 * IsReadyChanged handler tries again and then refreshes the calculated IsLoading value. InitGroups
 * returns early once groups exist, so they are built at most once. Dispose unsubscribes first,
 * then disposes the UI-thread wrapper and the underlying groups.
 */
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Copy.Followers;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Main;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
    [Export(InstanceKind.PerDependency, typeof(EmailStatementsViewModel))]
    public class EmailStatementsViewModel : PageViewModel<EmptyViewModelParameter>, IEmailStatementsViewModel
    {
        private readonly IEmailStatementsGroupViewModelFactory _emailStatementsGroupViewModelFactory;
        private readonly IFollowingStartedFollowerRepository _followingStartedFollowerRepository;
        private readonly IFollowingStoppedFollowerRepository _followingStoppedFollowerRepository;
        private readonly ICalculatedField<bool> _isLoading;

        /// <summary>
        /// The UI-thread wrapper that is exposed through Groups and bound by the view.
        /// </summary>
        private UIThreadCollection<ICheckBoxTreeGroupViewModel> _groups;
        /// <summary>
        /// The raw groups behind the wrapper, kept so Dispose can dispose each group separately
        /// from the wrapper.
        /// </summary>
        private ICheckBoxTreeGroupViewModel[] _mainThreadGroups;

        public override string Title { get; } = MobileStrings.EmailAlerts_EmailStatements;

        public override string AnalyticScreenId { get; } = "EmailStatements";

        public EmailStatementsViewModel(IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IEmailStatementsGroupViewModelFactory emailStatementsGroupViewModelFactory,
            IFollowingStartedFollowerRepository followingStartedFollowerRepository,
            IFollowingStoppedFollowerRepository followingStoppedFollowerRepository)
            : base(mainThreadDispatcher, privateCancellationTokenFactory)
        {
            _emailStatementsGroupViewModelFactory = emailStatementsGroupViewModelFactory;
            _followingStartedFollowerRepository = followingStartedFollowerRepository;
            _followingStoppedFollowerRepository = followingStoppedFollowerRepository;

            // Readiness is taken only from the started repository. This subscription is how groups
            // are built when the repository is not ready during construction.
            _followingStartedFollowerRepository.IsReadyChanged += OnFollowersRepositoryReadyChanged;

            InitGroups();

            // Created after InitGroups, so the first value already reflects whether groups were
            // built in the constructor.
            _isLoading = CalculatedFields.CreateCalculatedField(this, nameof(IsLoading), GetIsLoading);
        }

        public UIThreadCollection<ICheckBoxTreeGroupViewModel> Groups
        {
            get => _groups;

            private set => SetProperty(ref _groups, value, nameof(Groups));
        }

        public bool IsLoading => _isLoading.Value;

        private void OnFollowersRepositoryReadyChanged()
        {
            InitGroups();
            // Recomputes IsLoading after InitGroups, which may have just set Groups.
            _isLoading.Refresh();
        }

        /// <summary>
        /// True while the started repository is not ready or while groups are not built yet. For
        /// example, if the repository is ready but the handler has not run yet, Groups is null and
        /// this still returns true.
        /// </summary>
        private bool GetIsLoading()
            => _followingStartedFollowerRepository.IsNotReady() || Groups == null;

        private void InitGroups()
        {
            // Makes repeated ready notifications harmless, and skips building while the repository
            // is not ready.
            if (Groups != null || _followingStartedFollowerRepository.IsNotReady())
                return;

            _mainThreadGroups = new ICheckBoxTreeGroupViewModel[]
            {
                _emailStatementsGroupViewModelFactory.Create(MobileStrings.Copy_Active, _followingStartedFollowerRepository.Followers),
                _emailStatementsGroupViewModelFactory.Create(MobileStrings.Stopped, _followingStoppedFollowerRepository.Followers),
            };

            // Uses the property setter so that SetProperty notifies the view of the new
            // collection.
            Groups = _mainThreadGroups.AsUIThreadCollection();
        }

        public override void Dispose()
        {
            _followingStartedFollowerRepository.IsReadyChanged -= OnFollowersRepositoryReadyChanged;

            Groups?.Dispose();
            // The wrapper is disposed first, then each group it wrapped.
            _mainThreadGroups?.DisposeAll();

            base.Dispose();
        }
    }
}
