/*
 * Provides the trade error reporting service as one shared instance, whose Report method accepts
 * an error code and returns without any action.
 */
using Common.Domain.Trading;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Trading
{
	[Export(InstanceKind.Single, typeof(ITradeErrorProcessingService))]
	public class TradeErrorProcessingService : ITradeErrorProcessingService
	{
		public void Report(string errorCode)
		{
		}
	}
}
