/*
 * Creates connection-related singletons in three stages, each tied to an event: before the first
 * connection attempt, on connecting to the server, and on connecting to CId. Each stage resolves
 * its services from the container only so that they get constructed, and the instances are not
 * kept. A per-stage flag makes each stage run at most once per initializer instance, so repeated
 * events, such as those after reconnects, do nothing. The stages do not depend on each other, and
 * the class does not enforce the order in which callers invoke them.
 */
using Common.Infrastructure.Connection.Managers;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.CId;
using Mobile.Infrastructure.Connection;
using Mobile.Infrastructure.Connection.AutoConnect;
using Mobile.Infrastructure.Connection.Diagnostic;
using Mobile.Infrastructure.Connection.Managers;
using Mobile.Infrastructure.Maintenance;
using Mobile.Infrastructure.Network.Ping;
using Mobile.Infrastructure.Services;
using Mobile.Infrastructure.Trading;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.AccountsGroup;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Vibration;
using global::Common.Domain.Connection.Logging;
using global::Common.Infrastructure.Connection.Reconnect;
using global::Common.ViewModels.PopupNotifications;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.Notifications;

namespace Mobile.Infrastructure.Application.Startup.Main.ConnectionDependent
{
	[Export(InstanceKind.Single, typeof(IConnectionDependentServicesInitializer))]
	public class ConnectionDependentServicesInitializer : IConnectionDependentServicesInitializer
	{
		private readonly IComponentContext _componentContext;
		/// <summary>
		/// Each flag is set before its services are resolved, so a stage that throws partway
		/// through is not run again.
		/// </summary>
		private bool _onBeforeConnectionStartedInitialized;
		private bool _onFirstConnectionToServerInitialized;
		private bool _onFirstConnectionToCidInitialized;

		public ConnectionDependentServicesInitializer(IComponentContext componentContext)
		{
			_componentContext = componentContext;
		}

		public void OnBeforeConnectionStarted()
		{
			if (_onBeforeConnectionStartedInitialized)
			{
				return;
			}
			_onBeforeConnectionStartedInitialized = true;

			// Services within a stage are constructed in the order listed.
			Resolve<LoginTimeoutErrorReporter>();
			Resolve<ICIdAccountRegistrationObserver>();
			Resolve<IAutoConnectDaemon>();
			Resolve<SslCertificateErrorLogger>();
			Resolve<IIsCreatingAnyTradingAccountValueSource>();
			Resolve<Common.Infrastructure.Connection.ICIdAndServerConnectionsReadyObserver>();
			Resolve<AutoConnectDelayReporter>();
			Resolve<IConnectionErrorsPingService>();
		}

		public void OnConnectedToServer()
		{
			if (_onFirstConnectionToServerInitialized)
			{
				return;
			}
			_onFirstConnectionToServerInitialized = true;

			Resolve<IMobileSymbolNameReconnectionSupervisor>();
			Resolve<INotEnoughBalanceEventSource>();
			Resolve<INotEnoughMoneyDialogService>();
			Resolve<IPriceAlertsPopupService>();
			Resolve<ITradeCommandVibrationSupervisor>();
			Resolve<ITradePopupsSupervisor>();
			Resolve<MobileNetworkStateReconnectionSupervisor>();
		}

		public void OnConnectedToCid()
		{
			if (_onFirstConnectionToCidInitialized)
			{
				return;
			}
			_onFirstConnectionToCidInitialized = true;

			Resolve<IUserRegionChangedReconnectionSupervisor>();
			Resolve<IConnectionSupervisor>();
			Resolve<ConnectionDiagnosticDaemon>();
		}

		/// <summary>
		/// The instance is resolved only for the side effects of its creation; the result is
		/// discarded.
		/// </summary>
		private void Resolve<T>()
		{
			_componentContext.Resolve<T>();
		}
	}
}
