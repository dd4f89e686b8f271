/*
 * Turns the trading account's state into AccountData messages for the message dispatcher.
 * SendInitializeAccountMessage sends one full snapshot that includes positions and pending orders.
 * After that, any update of the account info, the calculated values or the current credentials
 * sends an account-only message and raises Changed. The three subscriptions made in the
 * constructor are removed only in Dispose.
 */
using System;
using System.Linq;
using dorlaTor.API.Internals;
using Common.Domain.Account;
using Common.Domain.AlgoModel.Repositories;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.Domain.Equality;
using Common.Domain.Repositories;
using Common.Domain.Trading.Orders;
using Common.Domain.User;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel.Controllers.Account;
using Mobile.AlgoModel.Extensions;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.ToSmallDomain;
using Mobile.CrossDomain.Messages.ToSmallDomain.PendingOrders;
using Mobile.CrossDomain.Messages.ToSmallDomain.Positions;

namespace Mobile.AlgoModel.Controllers.cBots
{
	[Export(InstanceKind.PerLifetimeScope, typeof(IBigAccountController))]
	public class BigAccountController : IBigAccountController
	{
		private readonly IMessageDispatcher _messageDispatcher;
		private readonly IAlgoPositionRepository _algoPositionRepository;
		private readonly IPendingOrderRepository _pendingOrderRepository;
		private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
		private readonly ITradingAccountInfo _accountInfo;
		private readonly ICurrentCredentialsProvider _currentCredentialsProvider;
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly ICIdLoggedInUserService _loggedInUserService;

		public BigAccountController(ITradingAccountInfoRepository accountInfoRepository, IMessageDispatcher messageDispatcher,
			IAlgoPositionRepository algoPositionRepository, IPendingOrderRepository pendingOrderRepository,
			IAccountCalculatedInfoProvider accountCalculatedInfoProvider, ICurrentCredentialsProvider currentCredentialsProvider,
			IBuildConfiguration buildConfiguration, ICIdLoggedInUserService loggedInUserService)
		{
			_messageDispatcher = messageDispatcher;
			_algoPositionRepository = algoPositionRepository;
			_pendingOrderRepository = pendingOrderRepository;
			_accountCalculatedInfoProvider = accountCalculatedInfoProvider;
			_currentCredentialsProvider = currentCredentialsProvider;
			_buildConfiguration = buildConfiguration;
			_loggedInUserService = loggedInUserService;
			// The account info object is read once and kept; subscribing, unsubscribing and
			// building data all use this same instance.
			_accountInfo = accountInfoRepository.TradingAccountInfo;

			// Updates can be sent as soon as construction ends, even before
			// SendInitializeAccountMessage.
			_accountInfo.Updated += UpdateAccount;

			_accountCalculatedInfoProvider.Updated += UpdateAccount;
			_currentCredentialsProvider.CurrentCredentialsChanged += UpdateAccount;
		}

		public void SendInitializeAccountMessage()
		{
			var message = new InitializeAccountDataMessage(CreateAccountData(_accountInfo), GetPositionData(), GetPendingOrderData());
			_messageDispatcher.SendMessage(message);
		}

		public event Action Changed;

		private PositionData[] GetPositionData()
		{
			// Positions are copied into an array at call time, so the message holds a snapshot
			// rather than a live view.
			return _algoPositionRepository.Items.Select(p => p.ToPositionData()).ToArray();
		}

		private PendingOrderData[] GetPendingOrderData()
		{
			return _pendingOrderRepository.Items.Select(p => p.ToPendingOrderData()).ToArray();
		}

		private void UpdateAccount()
		{
			var accountData = CreateAccountData(_accountInfo);
			_messageDispatcher.SendMessage(new UpdateAccountDataMessage(accountData));
			// Changed is raised only after the update message has been sent.
			Changed.Raise();
		}

		private AccountData CreateAccountData(ITradingAccountInfo accountInfo)
		{
			// Without a current user the login is 0. The checked cast below throws
			// OverflowException if the login lies outside the int range.
			var login = _currentCredentialsProvider.CurrentUser?.Login ?? 0;

			var brokerName = _buildConfiguration.BrokerInfo.BrokerName;

			// The currency name is empty when no deposit asset is known.
			var depositCurrencyName = accountInfo.GetDepositAssetOrNull()?.DisplayName ?? string.Empty;

			var accountType = GetAlgoAccountType(_accountInfo.TraderAccountType);

			// Money values are converted to double for the message.
			var balance = (double)accountInfo.Balance;
			var equity = (double)_accountCalculatedInfoProvider.Equity;
			var freeMargin = (double)_accountCalculatedInfoProvider.FreeMargin;
			var margin = (double)_accountCalculatedInfoProvider.MarginUsed;
			// A missing margin level stays null; otherwise it goes through decimal to double.
			var marginLevel = _accountCalculatedInfoProvider.MarginLevel == null? null : (double?)(decimal)_accountCalculatedInfoProvider.MarginLevel;
			var marginStopOutLevel = (double)_accountInfo.MarginStopoutLevel;
			var isLive = accountInfo.Type == EnvironmentType.Live;
			var leverage = (double)accountInfo.Leverage;

			// userId is 0 when no user is logged in.
			var userId = _loggedInUserService.LoggedInUser?.UserId ?? 0;

			var accountData = new AccountData(accountType, balance, equity, freeMargin, margin, marginLevel, depositCurrencyName, isLive,
				leverage, checked((int)login), brokerName, marginStopOutLevel, userId);
			return accountData;
		}

		/// <summary>
		/// Only Hedged maps to Hedged; every other account type is reported as Net.
		/// </summary>
		private static DorlaTorAccountType GetAlgoAccountType(AccountType accountType)
		{
			switch (accountType)
			{
				case AccountType.Hedged:
					return DorlaTorAccountType.Hedged;
			}

			return DorlaTorAccountType.Net;
		}

		/// <summary>
		/// Without this call, account changes keep producing messages for as long as the sources
		/// live.
		/// </summary>
		public void Dispose()
		{
			_accountInfo.Updated -= UpdateAccount;

			_accountCalculatedInfoProvider.Updated -= UpdateAccount;
			_currentCredentialsProvider.CurrentCredentialsChanged -= UpdateAccount;
		}
	}
}
