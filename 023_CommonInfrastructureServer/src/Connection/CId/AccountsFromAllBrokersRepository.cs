/*
 * Keeps an in-memory collection of the linked trader accounts in step with the CId main
 * connection. When the connection becomes ready, the whole list is fetched and replaces the
 * collection, and IsReady turns true. When the connection drops, the collection is cleared and
 * IsReady turns false. Between loads, pushed account update events add, remove or update single
 * entries, and RequestBalanceUpdating refreshes balances on demand. The load timestamp throttles
 * those balance refreshes.
 */
using System.Linq;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Common.Connection.Extensions;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.Linking;
using Common.Domain.Promises;
using Common.Domain.Repositories.Account;
using Common.Domain.Repositories.Collections;
using Common.Domain.Time;
using Common.Infrastructure.Connection.Translators;

namespace Common.Infrastructure.Server.Connection.CId
{
	[Export(InstanceKind.Single, typeof(IAccountsFromAllBrokersRepository))]
	public class AccountsFromAllBrokersRepository : ReadyStatusProviderBase, IAccountsFromAllBrokersRepository
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AccountsFromAllBrokersRepository");
		/// <summary>
		/// Throttle window in seconds for RequestBalanceUpdating, measured from the last full list
		/// load.
		/// </summary>
		private const int AccountsNeedUpdatingInterval = 5;
		
		private readonly ICIdTraderAccountTranslator _accountTranslator;
		private readonly IRepositoryItemsCollection<Common.Domain.CId.Account.ICIdTraderAccount> _allAccounts;
		private readonly ICIdAccountLinkingService _cIdAccountsLinkingService;
		private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
		private readonly ILocalTimeService _localTimeService;

		public AccountsFromAllBrokersRepository(
			ICIdMainConnectionManager cIdMainConnectionManager,
			ICIdTraderAccountTranslator accountTranslator,
			ICIdAccountLinkingService cIdAccountsLinkingService,
			IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory,
			ILocalTimeService localTimeService) : base(ThreadKind.Main)
		{
			_cIdMainConnectionManager = cIdMainConnectionManager;
			_accountTranslator = accountTranslator;
			_cIdAccountsLinkingService = cIdAccountsLinkingService;
			_localTimeService = localTimeService;

			_cIdMainConnectionManager.RegisterCallback<ProtoCHTraderAccountUpdateEvent>(OnAccountChangedEvent);
			_cIdMainConnectionManager.IsReadyChanged += OnIsReadyChanged;

			_allAccounts = repositoryItemsCollectionFactory.Create<Common.Domain.CId.Account.ICIdTraderAccount>();
			// IsReadyChanged only reports later transitions, so a connection that is already ready
			// is loaded here.
			if (_cIdMainConnectionManager.IsReady)
			{
				LoadAccounts();
			}
		}

		/// <summary>
		/// Set only by a full list load, never by a balance refresh. Once the window has passed,
		/// every RequestBalanceUpdating call fetches again until the next full load.
		/// </summary>
		private System.DateTime _accountsLoadedTime;

		public IRepositoryItems<Common.Domain.CId.Account.ICIdTraderAccount> AllLinkedAccounts => _allAccounts;

		public void RequestBalanceUpdating()
		{
			if (!AreAccountsNeedUpdating())
			{
				return;
			}
			
			_cIdAccountsLinkingService.GetList(true, PublicCancellationToken.None).OnSuccess(OnAccountsWithUpdatedBalancesListReceived);
		}

		private bool AreAccountsNeedUpdating()
		{
			// Example: a load at 12:00:00 and a call at 12:00:04 give 4 s, which is not over 5 s,
			// so the call is skipped. At 12:00:06 it fetches. Before any load the timestamp is the
			// default DateTime, so a ready connection always passes.
			return _cIdMainConnectionManager.IsReady && (_localTimeService.LocalNow - _accountsLoadedTime) > AccountsNeedUpdatingInterval.Seconds();
		}

		private void OnAccountsWithUpdatedBalancesListReceived(CIdGetLinkedAccountsResult linkedAccountsResult)
		{
			foreach (var updatedAccount in linkedAccountsResult.Accounts)
			{
				// Matches on login plus plant, not on account id. Accounts that are not stored are
				// ignored rather than added. SingleOrDefault throws if two stored accounts share
				// both values.
				var storedAccount = _allAccounts.SingleOrDefault(a => a.TraderLogin == updatedAccount.TraderLogin && a.PlantId == updatedAccount.PlantId);
				storedAccount?.UpdateBalance(updatedAccount.Balance);
			}
		}

		private void OnIsReadyChanged()
		{
			if (_cIdMainConnectionManager.IsReady)
			{
				LoadAccounts();
			}
			else
			{
				// Readiness is dropped before clearing, so readers never see ready with an empty
				// list.
				IsReady = false;
				_allAccounts.Clear();
			}
		}

		private void LoadAccounts()
		{
			_cIdAccountsLinkingService.GetList(true, PublicCancellationToken.None).OnSuccess(OnAccountListReceived);
		}

		private void OnAccountChangedEvent(ProtoCHTraderAccountUpdateEvent proto, string cmdId)
		{
			// Looks the account up by its trader account id; null means it is not stored yet.
			var account = _allAccounts.FirstOrDefault(account => account.PellaroTraderAccountId == proto.PellaroTraderAccount.PellaroTraderAccountId);
			switch (proto.Action)
			{
				case ProtoCHTraderAccountUpdateAction.Added:
					if (account == null)
					{
						var accountToAdd = _accountTranslator.ToDomain(proto.PellaroTraderAccount);
                        // Contains uses the collection's own equality, which can differ from the
                        // id lookup above. If it reports a duplicate, the existing ids are logged
                        // and nothing is added.
                        if (_allAccounts.Contains(accountToAdd))
                        {
	                        string existedAccountIds =
		                        string.Join(",", _allAccounts.Select(account => account.PellaroTraderAccountId));
	                        _logger.Warn($"Existed account Ids: [{existedAccountIds}]");
	                        _logger.Warn($"Account id from proto: {accountToAdd.PellaroTraderAccountId}");
	                        _logger.Error("Stubbed issue XT-10196: Account already linked");

							return;
                        }
                        
						_allAccounts.Add(accountToAdd);
					}
					break;

				case ProtoCHTraderAccountUpdateAction.Removed:
					// Removing an id that is not stored does nothing.
					if (account != null)
					{
						_allAccounts.Remove(account);
					}
					break;

				case ProtoCHTraderAccountUpdateAction.Modified:
				case ProtoCHTraderAccountUpdateAction.BalanceUpdated:
					// Both actions copy fields from a freshly translated account onto the stored
					// instance, so existing references see the change. Unknown accounts are not
					// added.
					if (account != null)
					{
						account.UpdateFrom(_accountTranslator.ToDomain(proto.PellaroTraderAccount));
					}
					break;
			}
		}

		private void OnAccountListReceived(CIdGetLinkedAccountsResult linkedAccountsResult)
		{
			// A full load replaces everything. IsReady and the throttle timestamp are set only
			// after the new list is in place.
			_allAccounts.Clear();
			_allAccounts.AddRange(linkedAccountsResult.Accounts);
			IsReady = true;
			_accountsLoadedTime = _localTimeService.LocalNow;
		}

		public void Dispose()
		{
			// Detaches both handlers; the collection and readiness are left as they are.
			_cIdMainConnectionManager.UnregisterCallback<ProtoCHTraderAccountUpdateEvent>(OnAccountChangedEvent);
			_cIdMainConnectionManager.IsReadyChanged -= OnIsReadyChanged;
		}
	}
}
