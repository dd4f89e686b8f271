/*
 * Immutable analytic event for a go-to-investment tap on a blotter item, with optional id and
 * analytic type.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.ViewModels.Blotter.Analytic.Events
{
	public class GoToInvestmentTapAnalyticEvent : IAnalyticEvent
	{
		public GoToInvestmentTapAnalyticEvent(long? itemId, string analyticItemType)
		{
			ItemId = itemId;
			AnalyticItemType = analyticItemType;
		}

		public long? ItemId { get; }

		public string AnalyticItemType { get; }
	}
}
