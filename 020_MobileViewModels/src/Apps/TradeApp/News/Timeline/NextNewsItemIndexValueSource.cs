/*
 * Finds the position in the news items collection of the earliest event at or after the server's
 * current UTC time. The value is recalculated when the collection or the time service's readiness
 * changes. It is null while time is not ready, when server time is unknown, or when no event is
 * upcoming.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using Common.Domain.EconomicCalendar;
using Common.Domain.Extensions;
using Common.Domain.Time;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Container.Attributes;
using System;
using System.Linq;

namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
	[Export(InstanceKind.PerDependency, typeof(INextNewsItemIndexValueSource))]
	public class NextNewsItemIndexValueSource : ValueSourcePerDependency<int?>, INextNewsItemIndexValueSource
	{
		private readonly IRepositoryItemsCollection<IEconomicCalendarItemInfo> _news;
		private readonly ITimeService _timeService;

		public NextNewsItemIndexValueSource(IRepositoryItemsCollection<IEconomicCalendarItemInfo> news, ITimeService timeService)
		{
			_news = news;
			_timeService = timeService;

			_news.Changed += Invalidate;
			_timeService.IsReadyChanged += Invalidate;
		}

		protected override int? CalculateValue()
		{
			if (_timeService.IsNotReady())
				return null;

			var serverUtcNow = _timeService.ServerUtcNow;
			if (serverUtcNow == null)
				return null;

			var newsArray = _news.Where(n => n is IEconomicEventInfo).Cast<IEconomicEventInfo>().ToList();
			var nextNewsDateTime = newsArray.Where(n => n.UtcDateTime >= serverUtcNow.Value).Select(n => n.UtcDateTime).DefaultIfEmpty().Min();
			// When no event qualifies, DefaultIfEmpty makes the minimum DateTime.MinValue. That
			// value is read as "no next event", so if every event is in the past the result is
			// null.
			if (nextNewsDateTime == DateTime.MinValue)
				return null;
			var nextNews = newsArray.First(n => n.UtcDateTime == nextNewsDateTime);

			// The index is taken in the full list, headers included, so it matches the row
			// position.
			return _news.IndexOf(nextNews);
		}

		public override void Dispose()
		{
			_news.Changed -= Invalidate;
			_timeService.IsReadyChanged -= Invalidate;
			base.Dispose();
		}
	}
}
