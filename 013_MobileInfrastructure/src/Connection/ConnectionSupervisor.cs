/*
 * Binds the base supervisor to one connection name, which appears only in its log lines. Because
 * the container exports a single instance, construction applies the current allowance once for the
 * whole application.
 */
using Common.Domain.Connection;
using Common.Infrastructure.Connection.Connections;
using Core.Container.Attributes;
using Mobile.Infrastructure.Connection.Trade;

namespace Mobile.Infrastructure.Connection {
	[Export(InstanceKind.Single, typeof(IConnectionSupervisor))]
	public class ConnectionSupervisor : ConnectionSupervisorBase, IConnectionSupervisor {
		public ConnectionSupervisor(IConnectionTumblerSwitch connectionTumblerSwitch, IConnectionAllowanceService connectionAllowanceService)
			: base("CIdAndCServerConnection", connectionTumblerSwitch, connectionAllowanceService) 
        {
        }
	}

}
