/*
 * Tries to move the user to a live account. It fails at once unless both the provider and the
 * creation settings are ready. It then runs the BeforeSwitchToLive hook and logs in with the best
 * live credentials. If there are none, it opens account creation when the settings allow it.
 * Subclasses supply the creation window and may override the hooks around the switch.
 */
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.GuiSettings;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.GuiSettings.Model.AccountCreation;

namespace Common.ViewModels.Services.Accounts
{
	public abstract class SwitchToLiveAccountServiceBase : ISwitchToLiveAccountService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SwitchToLiveAccountServiceBase");

		private readonly ISwitchToLiveAccountProvider _switchToLiveAccountProvider;
		private readonly IConnectionManager _connectionManager;
		private readonly IGuiSettings<CreateLiveAccountSettingsSection> _createLiveAccountSettings;

		protected SwitchToLiveAccountServiceBase(
			ISwitchToLiveAccountProvider switchToLiveAccountProvider,
			IConnectionManager connectionManager,
			IGuiSettings<CreateLiveAccountSettingsSection> createLiveAccountSettings)
		{
			_switchToLiveAccountProvider = switchToLiveAccountProvider;
			_connectionManager = connectionManager;
			_createLiveAccountSettings = createLiveAccountSettings;
		}

		public SwitchToLiveResult TryToSwitchToLive()
		{
			if (_switchToLiveAccountProvider.IsNotReady() || _createLiveAccountSettings.IsNotReady())
			{
				return SwitchToLiveResult.Failed;
			}

			// Runs even when the switch then fails or opens the creation window, but never when
			// readiness fails.
			BeforeSwitchToLive();

			var traderCredentials = _switchToLiveAccountProvider.Get();
			if (traderCredentials == null)
			{
				// No live credentials with creation turned off returns Failed, the same result as
				// the not-ready case.
				if (!_createLiveAccountSettings.Section.AllowCreationOfLiveAccounts)
				{
					return SwitchToLiveResult.Failed;
				}

				ShowCreateLiveAccount();

				return SwitchToLiveResult.OpenedCreateLiveAccountWindow;
			}

			_logger.Info($"Switch to {traderCredentials.Login} with {AuthenticationMethod.PellaRo}");
			// The login uses PellaRo authentication, and the subclass hook runs after the login call.
			_connectionManager.LoginToServer(traderCredentials, AuthenticationMethod.PellaRo);

			OnSwitchToLiveAccount(traderCredentials);

			return SwitchToLiveResult.SwitchedTradingAccountAccount;
		}

		protected abstract void ShowCreateLiveAccount();

		protected virtual void BeforeSwitchToLive()
		{
		}

		protected virtual void OnSwitchToLiveAccount(ITraderCredentials credentials)
		{
		}
	}
}
