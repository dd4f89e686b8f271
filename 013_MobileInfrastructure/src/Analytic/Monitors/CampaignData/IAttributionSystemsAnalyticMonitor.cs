using System;

namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData
{
	/// <summary>
	/// Reports campaign data from attribution systems to analytics.
	/// </summary>
	public interface IAttributionSystemsAnalyticMonitor : IDisposable
	{
	}
}
