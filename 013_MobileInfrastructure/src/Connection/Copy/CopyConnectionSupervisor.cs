/*
 * Builds the copy connection's supervisor from the shared base, naming it CopyConnection and
 * giving it the copy tumbler switch and the copy allowance service; all behaviour lives in the
 * base.
 */
using Core.Container.Attributes;
using Mobile.Infrastructure.Connection.Trade;

namespace Mobile.Infrastructure.Connection.Copy
{
	[Export(InstanceKind.Single, "Copy", typeof(ICopyConnectionSupervisor))]
	public class CopyConnectionSupervisor : ConnectionSupervisorBase, ICopyConnectionSupervisor
	{
		public CopyConnectionSupervisor(ICopyConnectionTumblerSwitch connectionTumblerSwitch, ICopyConnectionAllowanceService connectionAllowanceService)
			: base("CopyConnection", connectionTumblerSwitch, connectionAllowanceService)
		{
		}
	}
}
