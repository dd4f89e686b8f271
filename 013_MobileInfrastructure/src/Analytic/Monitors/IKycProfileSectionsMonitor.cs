using System;

namespace Mobile.Infrastructure.Analytic.Monitors
{
	/// <summary>
	/// Reports filled KYC profile sections to analytics.
	/// </summary>
	public interface IKycProfileSectionsMonitor : IDisposable
	{
	}
}
