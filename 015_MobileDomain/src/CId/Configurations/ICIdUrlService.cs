/*
 * Fetches three management URLs asynchronously: one for credentials, one for sessions, and a
 * third. Each result is wrapped in a GetUrlActionResult, and each method takes an
 * IPublicCancellationToken.
 */
using System.Threading.Tasks;
using Common.Domain.CId.Configurations;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.CId.Configurations
{
	public interface ICIdUrlService
	{
		Task<GetUrlActionResult> GetManageCredentialsUrl(IPublicCancellationToken privateCancellationToken);
		Task<GetUrlActionResult> GetManagePellaroUrl(IPublicCancellationToken privateCancellationToken);
		Task<GetUrlActionResult> GetManageSessionUrl(IPublicCancellationToken privateCancellationToken);
	}
}
