using Core.Framework.Extension.Cancellation;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.Daemons.Analytic
{
	/// <summary>
	/// The KYC status as reported to analytics.
	/// </summary>
	public interface IKycStatusAnalyticStringProvider
	{
		Task<string> Get(IPublicCancellationToken publicCancellationToken);
	}
}
