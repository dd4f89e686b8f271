/*
 * Keeps a connection switch in step with an allowance service. The constructor subscribes to
 * AllowanceChanged and then runs UpdateConnection once. Every update logs the current allowance.
 * It then turns the switch on, or turns it off with NoInternetConnection as the reason. Dispose
 * removes the subscription.
 */
using System;
using Common.Domain.Connection;
using Common.Infrastructure.Connection.Connections;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Connection.Trade;

namespace Mobile.Infrastructure.Connection {

	public abstract class ConnectionSupervisorBase : IDisposable {
		
		private readonly IConnectionAllowanceService _connectionAllowanceService;
		private readonly string _connectionName;
		private readonly IConnectionTumblerSwitch _connectionTumblerSwitch;
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ConnectionSupervisorBase));

		protected ConnectionSupervisorBase(string connectionName, IConnectionTumblerSwitch connectionTumblerSwitch, IConnectionAllowanceService connectionAllowanceService) {
			_connectionName = connectionName;
			_connectionTumblerSwitch = connectionTumblerSwitch;
			_connectionAllowanceService = connectionAllowanceService;
			_connectionAllowanceService.AllowanceChanged += UpdateConnection;

			// Runs the first update straight away. Without it, the switch keeps its earlier state
			// until the first AllowanceChanged event arrives.
			UpdateConnection();
		}

		private void UpdateConnection() {
			_logger.Info($"Update {_connectionName}, {nameof(_connectionAllowanceService.IsConnectionAllowed)} = {_connectionAllowanceService.IsConnectionAllowed}");
			if (_connectionAllowanceService.IsConnectionAllowed) {
				ResumeConnectionIfNeeded();
			} else {
				ExecuteDisconnect();
			}
		}

		private void ResumeConnectionIfNeeded() {
			_connectionTumblerSwitch.TurnOn();
		}

		private void ExecuteDisconnect() {
			_connectionTumblerSwitch.TurnOff(DisconnectReason.NoInternetConnection);
        }

		public void Dispose() {
			_connectionAllowanceService.AllowanceChanged -= UpdateConnection;
		}

	}

}
