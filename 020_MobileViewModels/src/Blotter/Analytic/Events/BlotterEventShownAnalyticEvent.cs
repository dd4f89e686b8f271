/*
 * Immutable analytic event recording that a blotter item was shown, with its optional id and
 * analytic type.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.ViewModels.Blotter.Analytic.Events
{
	public class BlotterEventShownAnalyticEvent : IAnalyticEvent
	{
		public BlotterEventShownAnalyticEvent(long? itemId, string analyticItemType)
		{
			ItemId = itemId;
			AnalyticItemType = analyticItemType;
		}

		public long? ItemId { get; }

		public string AnalyticItemType { get; }
	}
}
