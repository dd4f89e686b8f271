/*
 * Builds a news timeline with a date header in front of each day's events. Events are sorted by
 * UTC time, then grouped by the calendar date of their time converted to the user's time zone. The
 * factory creates one header per group. The returned collection holds the interleaved list, the
 * events alone and the headers alone, all in chronological order. Empty input yields three empty
 * arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.EconomicCalendar;
using Common.Domain.Time;
using Common.Domain.User;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.EconomicCalendar;

namespace Mobile.Infrastructure.News
{
    [Export(InstanceKind.Single, typeof(ITimeLineNewsProvider))]
    public class TimeLineNewsProvider : ReadyStatusWrapper, ITimeLineNewsProvider
    {
        private readonly IUserTimeService _userTimeService;
        private readonly IFactory<DateTime, IEconomicEventGroupInfo> _newsGroupFactory;

        public TimeLineNewsProvider(IUserTimeService userTimeService, IFactory<DateTime, IEconomicEventGroupInfo> newsGroupFactory) : base(userTimeService)
        {
            _userTimeService = userTimeService;
            _newsGroupFactory = newsGroupFactory;
        }

        public INewsCollection GetNewsWithGroups(IEnumerable<IEconomicEventInfo> news)
        {
            if (!IsReady)
                throw new InvalidOperationException($"{nameof(ITimeLineNewsProvider)} is not ready.");
            
            // Sorting before grouping keeps the groups and the events inside them in chronological
            // order, because GroupBy keeps first-appearance order. Events at 23:30 and 00:30 UTC
            // on consecutive days fall on different dates at UTC+0 but on the same date at UTC-2
            // (21:30 and 22:30).
            var newsGroupsWithNews = news.OrderBy(info => info.UtcDateTime).GroupBy(n => _userTimeService.UtcToUserTime(n.UtcDateTime).Date,
                n => n,
                (key, g) => new
                {
                    UserTimeDate = key,
                    News = g.ToList()
                });

            // This list puts each header before its own events, for example [D1, e1, e2, D2, e3].
            var newsWithGroups = new List<IEconomicCalendarItemInfo>();
            var neededNews = new List<IEconomicEventInfo>();
            var newsGroups = new List<IEconomicEventGroupInfo>();
            foreach (var group in newsGroupsWithNews)
            {
                var date = group.UserTimeDate;

                var newsGroup = _newsGroupFactory.Create(date);

                newsGroups.Add(newsGroup);
                newsWithGroups.Add(newsGroup);
                
                neededNews.AddRange(group.News);
                
                newsWithGroups.AddRange(group.News);
            }

            return new NewsCollection(newsWithGroups.ToArray(), neededNews.ToArray(), newsGroups.ToArray());
        }
    }
}
