/*
 * Presents one follower as a checkbox row whose checked state mirrors the follower's
 * send-own-statement flag, with a title from the strategy provider's name and a description built
 * from the follower's parent trader account. Each displayed value is a calculated field that is
 * recomputed on refresh, driven by follower updates and by the parent accounts repository becoming
 * ready. Toggling sends the inverted flag through the email statement service and does not change
 * IsChecked itself; the checkbox moves only when a later follower update refreshes it. A group
 * view model can pause those refreshes through IsCheckedCanRefresh, and Dispose detaches both
 * event handlers.
 */
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Common.Domain.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
    public class EmailStatementItemViewModel : ViewModel, IEmailStatementItemViewModel
    {
        private readonly ICalculatedField<string> _descriptionField;
        private readonly IEmailStatementService _emailStatementService;
        private readonly IFollower _follower;
        private readonly ICalculatedField<bool> _isCheckedField;
        private readonly IParentAccountsRepository _parentAccountsRepository;
        private readonly ICalculatedField<string> _titleField;
        private readonly IAsyncMobileRelayCommand _toggleIsCheckedCommand;
        private readonly ICalculatedField<ICIdTraderAccount> _traderAccount;

        /// <summary>
        /// Starts true so follower updates refresh IsChecked until a group turns refreshing off
        /// during its own bulk toggle.
        /// </summary>
        private bool _isCheckedCanRefresh = true;

        public EmailStatementItemViewModel(IFollower follower, IEmailStatementService emailStatementService,
            IParentAccountsRepository parentAccountsRepository,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory)
        {
            _follower = follower;
            _emailStatementService = emailStatementService;
            _parentAccountsRepository = parentAccountsRepository;
            // Each calculated field raises change notification for the named property and reruns
            // its function only when Refresh is called.
            _isCheckedField = CalculatedFields.CreateCalculatedField(this, nameof(IsChecked),
                () => _follower.SendOwnStatement);
            _titleField = CalculatedFields.CreateCalculatedField(this, nameof(Title),
                () => _follower.StrategyProvider.Name);
            _traderAccount = CalculatedFields.CreateCalculatedField(this, nameof(TraderAccount),
                CalculateTraderAccount);
            _descriptionField = CalculatedFields.CreateCalculatedField(this, nameof(Description),
                CalculateDescription);

            _follower.Updated += OnFollowerUpdated;
            _parentAccountsRepository.IsReadyChanged += OnParentAccountsRepositoryReadyChanged;

            _toggleIsCheckedCommand = asyncMobileRelayCommandFactory.Create(ToggleIsChecked);
        }

        public string Description => _descriptionField.Value;

        public string Title => _titleField.Value;

        public bool IsChecked => _isCheckedField.Value;

        /// <summary>
        /// Setting false makes OnFollowerUpdated skip IsChecked, so the checkbox holds still;
        /// setting true refreshes once so updates missed meanwhile show up.
        /// </summary>
        public bool IsCheckedCanRefresh
        {
            get { return _isCheckedCanRefresh; }
            set
            {
                _isCheckedCanRefresh = value;
                if (value)
                    _isCheckedField.Refresh();
            }
        }

        public ICIdTraderAccount TraderAccount => _traderAccount.Value;

        public IMobileCommand ToggleIsCheckedCommand => _toggleIsCheckedCommand;

        private void OnParentAccountsRepositoryReadyChanged()
        {
            // The trader account is looked up only once: after it has been found, further ready
            // changes are ignored, and while the repository is not ready the fields stay as they
            // are.
            if (!_parentAccountsRepository.IsReady || TraderAccount != null)
                return;
            // TraderAccount must be refreshed before Description, because CalculateDescription
            // reads TraderAccount; in the other order the description would stay empty.
            _traderAccount.Refresh();
            _descriptionField.Refresh();
        }

        private void OnFollowerUpdated()
        {
            _titleField.Refresh();
            // The title always follows the follower, but the checkbox waits while a group update
            // is running.
            if (IsCheckedCanRefresh)
                _isCheckedField.Refresh();
        }

        private string CalculateDescription()
        {
            if (TraderAccount == null)
                return string.Empty;
            // For a live account this gives "broker title - localized Live text - login"; with no
            // account found the description is the empty string.
            var accountType = TraderAccount.IsLive ? MobileStrings.Live : MobileStrings.Demo;
            return string.Format("{0} - {1} - {2}", TraderAccount.BrokerTitle, accountType, TraderAccount.TraderLogin);
        }

        private ICIdTraderAccount CalculateTraderAccount()
        {
            // Returning null while the repository is not ready lets
            // OnParentAccountsRepositoryReadyChanged try again once it reports ready.
            if (_parentAccountsRepository.IsNotReady()) return null;

            return _parentAccountsRepository.FindParentAccount(_follower);
        }

        private async Task ToggleIsChecked()
        {
            // The new value is the inverse of the follower's current flag, read at the moment the
            // command runs, and the request cannot be cancelled.
            await _emailStatementService.ChangeSendOwnStatement(_follower, !_follower.SendOwnStatement,
                PublicCancellationToken.None);
        }

        public void Dispose()
        {
            // Unsubscribing here is what lets a removed row stop reacting to a follower or
            // repository that outlives it.
            _follower.Updated -= OnFollowerUpdated;
            _parentAccountsRepository.IsReadyChanged -= OnParentAccountsRepositoryReadyChanged;
            _toggleIsCheckedCommand.Dispose();
        }
    }
}
