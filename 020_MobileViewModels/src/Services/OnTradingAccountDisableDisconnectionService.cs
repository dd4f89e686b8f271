/*
 * Watches the trader account whose login matches the last logged-in user and disconnects when an
 * update leaves that account with NoLogin access rights. The disconnect goes to both the server
 * and CId, with the reason TraderAccountLoginDisabled. The match is looked up again on each login
 * change, when the repository becomes ready, and once from the constructor in case it is already
 * ready. At most one account's Updated event is subscribed at a time. Dispose detaches the two
 * service handlers and the tracked account's handler.
 */
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Repositories.Account;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Services
{
	[Export(InstanceKind.Single,
		typeof(IOnTradingAccountDisableDisconnectionService))]
	public class OnTradingAccountDisableDisconnectionService : IOnTradingAccountDisableDisconnectionService
	{
		private readonly IConnectionManager _connectionManager;
		private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;
		private readonly IVisibleLinkedAccountRepository _visibleLinkedAccountRepository;

		private ICIdTraderAccount _currentAccount;

		public OnTradingAccountDisableDisconnectionService(
			IConnectionManager connectionManager,
			IVisibleLinkedAccountRepository visibleLinkedAccountRepository,
			ILastLoggedInUserInformationService lastLoggedInUserInformationService)
		{
			_connectionManager = connectionManager;
			_visibleLinkedAccountRepository = visibleLinkedAccountRepository;
			_lastLoggedInUserInformationService = lastLoggedInUserInformationService;

			_lastLoggedInUserInformationService.LoginChanged += SetCurrentAccount;
			_visibleLinkedAccountRepository.Ready += SetCurrentAccount;
			// Runs once now in case the repository was already ready before these handlers were
			// attached.
			SetCurrentAccount();
		}

		private void SetCurrentAccount()
		{
			// Until the repository is ready nothing is tracked; its Ready or a later LoginChanged
			// retries.
			if (!_visibleLinkedAccountRepository.IsReady)
				return;

			var currentAccount = _visibleLinkedAccountRepository.Accounts.FirstOrDefault(
				account => account.TraderLogin == _lastLoggedInUserInformationService.Login);
			// If there is no match, the previously tracked account stays subscribed; the same
			// instance returns early so its handler is not added twice.
			if (currentAccount == null || currentAccount == _currentAccount)
				return;

			// Detach from the old account first, otherwise its later updates could still trigger a
			// disconnect.
			if (_currentAccount != null)
				_currentAccount.Updated -= OnCurrentAccountUpdated;

			_currentAccount = currentAccount;
			_currentAccount.Updated += OnCurrentAccountUpdated;
		}

		private void OnCurrentAccountUpdated()
		{
			if (_currentAccount == null)
				return;

			// Only NoLogin triggers a disconnect; every other access level leaves the connections
			// alone.
			if (_currentAccount.AccountAccessRights != AccountAccessRights.NoLogin)
				return;

			_connectionManager.DisconnectFromServer(DisconnectReason.TraderAccountLoginDisabled);
			_connectionManager.DisconnectFromCId(DisconnectReason.TraderAccountLoginDisabled);
		}

		public void Dispose()
		{
			_lastLoggedInUserInformationService.LoginChanged -= SetCurrentAccount;
			_visibleLinkedAccountRepository.Ready -= SetCurrentAccount;
			if (_currentAccount != null)
				_currentAccount.Updated -= OnCurrentAccountUpdated;
		}
	}
}
