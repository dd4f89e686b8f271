/*
 * Manages a titled group of followers as a tri-state checkbox whose state is derived from every
 * follower's send-own-statement flag, plus a sorted UI-thread collection of per-follower rows. It
 * keeps a subscription to each follower's Updated event, adding and removing them as the
 * repository changes, and recalculates IsChecked on every change. Toggling the group sends one
 * change request per follower in turn; while it runs, IsUpdating stops each row from refreshing
 * its own checkbox, and clearing it makes each row catch up. Dispose releases the subscriptions,
 * the collection, both fields and the command.
 */
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Repositories.Collections;
using Common.ViewModels.Collections;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
    public class EmailStatementsGroupViewModel : ViewModel, ICheckBoxTreeGroupViewModel
    {
        private readonly IEmailStatementService _emailStatementService;
        private readonly IRepositoryItems<IFollower> _followers;
        /// <summary>
        /// Tri-state: true when every follower sends, false when none do, null when they are mixed.
        /// </summary>
        private readonly IMobileThreadSafeField<bool?> _isChecked;
        private readonly IMobileThreadSafeField<bool> _isUpdating;
        private readonly IViewModelCollection<ICheckBoxTreeItemViewModel> _mainThreadFollowers;
        private readonly IAsyncMobileRelayCommand _toggleIsCheckedCommand;

        public EmailStatementsGroupViewModel(string title, IRepositoryItems<IFollower> followers,
            IEmailStatementService emailStatementService,
            IEmailStatementItemViewModelFactory itemsViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory)
        {
            _followers = followers;
            _emailStatementService = emailStatementService;
            Title = title;

            // Rows are created by the item factory for each follower and kept ordered by the
            // statement comparer (live accounts first, no account last).
            _mainThreadFollowers = viewModelCollectionFactory.CreateSorted<IFollower, IEmailStatementItemViewModel>(
                _followers, itemsViewModelFactory.Create, new EmailStatementItemViewModelComparer());

            Items = _mainThreadFollowers.AsUIThreadCollection();

            _toggleIsCheckedCommand = asyncMobileRelayCommandFactory.Create(ToggleIsChecked);
            // Seeded from the followers present at construction; later changes come through the
            // event handlers below.
            _isChecked = MobileThreadSafeFields.CreateMutable<bool?>(this, CalculateIsChecked());
            _isUpdating = MobileThreadSafeFields.CreateMutable(this, false);

            // Followers already in the repository are subscribed here, because ItemsAdded reports
            // only later arrivals.
            _followers.ForEach(follower => follower.Updated += OnGroupOptionValueChanged);

            _followers.ItemsAdded += OnFollowersAdded;
            _followers.ItemsRemoved += OnFollowersRemoved;
        }

        public string Title { get; }

        public UIThreadCollection<ICheckBoxTreeItemViewModel> Items { get; }

        public bool? IsChecked
        {
            get { return _isChecked.Get(); }
            private set { _isChecked.Set(value); }
        }

        /// <summary>
        /// Setting this also pushes the opposite value to every row, so rows freeze their checkbox
        /// while the group toggle runs and refresh when it ends.
        /// </summary>
        public bool IsUpdating
        {
            get { return _isUpdating.Get(); }
            private set
            {
                _isUpdating.Set(value);
                foreach (IEmailStatementItemViewModel t in _mainThreadFollowers)
                    t.IsCheckedCanRefresh = !value;
            }
        }

        public IMobileCommand ToggleIsCheckedCommand => _toggleIsCheckedCommand;

        private void OnFollowersAdded(System.Collections.Generic.IReadOnlyCollection<IFollower> newItems)
        {
            newItems.ForEach(follower => follower.Updated += OnGroupOptionValueChanged);
            IsChecked = CalculateIsChecked();
        }

        private void OnFollowersRemoved(System.Collections.Generic.IReadOnlyCollection<IFollower> removedItems)
        {
            // Detaching removed followers keeps their updates from recalculating this group.
            removedItems.ForEach(follower => follower.Updated -= OnGroupOptionValueChanged);
            IsChecked = CalculateIsChecked();
        }

        private void OnGroupOptionValueChanged()
        {
            IsChecked = CalculateIsChecked();
        }

        private async Task ToggleIsChecked()
        {
            // Rows stop refreshing before any request goes out, so they do not flicker one by one
            // while the group state moves.
            IsUpdating = true;

            // A null (mixed) or false group becomes true for everyone; only an all-checked group
            // becomes false.
            var toggledValue = IsChecked != true;
            // Iterating a snapshot lets followers be added or removed during the awaits without
            // disturbing the loop; requests are sent one after another.
            foreach (var follower in _followers.ToArray())
                await _emailStatementService.ChangeSendOwnStatement(follower, toggledValue,
                    Core.Framework.Extension.Cancellation.PublicCancellationToken.None);

            IsUpdating = false;
        }

        private bool? CalculateIsChecked()
        {
            // With no followers Any is false, so an empty group reads as unchecked. Example: flags
            // [true, false] give null, [true, true] give true.
            if (!_followers.Any(follower => follower.SendOwnStatement))
                return false;
            if (!_followers.All(follower => follower.SendOwnStatement))
                return null;

            return true;
        }

        public void Dispose()
        {
            // Unsubscribes the followers still present; followers removed earlier were already
            // detached in OnFollowersRemoved.
            _followers.ForEach(follower => follower.Updated -= OnGroupOptionValueChanged);

            _followers.ItemsAdded -= OnFollowersAdded;
            _followers.ItemsRemoved -= OnFollowersRemoved;

            Items.Dispose();
            _isChecked.Dispose();
            _isUpdating.Dispose();
            ToggleIsCheckedCommand.Dispose();
        }
    }
}
