using System;

namespace Mobile.Infrastructure.Analytic.Monitors.Copy
{
	/// <summary>
	/// Reports copying management events to analytics.
	/// </summary>
	public interface ICopyingManagementMonitor : IDisposable
	{
	}
}
