/*
 * Treats exactly three server error codes as maintenance signs. The comparison is ordinal and
 * case-sensitive, so null or any other code returns false.
 */
using Core.Container.Attributes;
using Common.Connection.Maintenance;

namespace Common.Infrastructure.Server.Connection.Maintenance
{
	[Export(InstanceKind.Single, typeof(IMaintenanceErrorCodeService))]
	public class MaintenanceErrorCodeService : IMaintenanceErrorCodeService
	{
		public bool IsMaintenanceErrorCode(string errorCode)
		{
			return errorCode == "CH_SERVER_NOT_REACHABLE"
			       || errorCode == "CANT_ROUTE_REQUEST"
			       || errorCode == "CID_CONNECTION_IS_NOT_POSSIBLE";
		}
	}
}
