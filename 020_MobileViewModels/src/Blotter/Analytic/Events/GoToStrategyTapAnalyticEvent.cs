/*
 * Immutable analytic event for a go-to-strategy tap on a blotter item, with optional id and
 * analytic type.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.ViewModels.Blotter.Analytic.Events
{
	public class GoToStrategyTapAnalyticEvent : IAnalyticEvent
	{
		public GoToStrategyTapAnalyticEvent(long? itemId, string analyticItemType)
		{
			ItemId = itemId;
			AnalyticItemType = analyticItemType;
		}

		public long? ItemId { get; }

		public string AnalyticItemType { get; }
	}
}
