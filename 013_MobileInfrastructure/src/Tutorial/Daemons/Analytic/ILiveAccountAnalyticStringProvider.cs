using Core.Framework.Extension.Cancellation;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.Daemons.Analytic
{
	/// <summary>
	/// The live-account state as reported to analytics.
	/// </summary>
	public interface ILiveAccountAnalyticStringProvider
	{
		Task<string> Get(IPublicCancellationToken publicCancellationToken);
	}
}
