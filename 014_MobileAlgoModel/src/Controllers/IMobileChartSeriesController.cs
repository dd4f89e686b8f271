using System;

namespace Mobile.AlgoModel.Controllers
{
	/// <summary>
	/// Feeds chart data of one symbol and period to an indicator; disposing it stops the feed.
	/// </summary>
	public interface IMobileChartSeriesController : IDisposable
	{
	}
}
