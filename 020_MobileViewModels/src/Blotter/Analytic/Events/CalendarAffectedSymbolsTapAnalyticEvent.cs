/*
 * Immutable analytic event for a tap on a calendar item's affected symbols, with optional item id
 * and analytic type.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.ViewModels.Blotter.Analytic.Events
{
	public class CalendarAffectedSymbolsTapAnalyticEvent : IAnalyticEvent
	{
		public CalendarAffectedSymbolsTapAnalyticEvent(long? itemId, string analyticItemType)
		{
			ItemId = itemId;
			AnalyticItemType = analyticItemType;
		}

		public long? ItemId { get; }

		public string AnalyticItemType { get; }
	}
}
