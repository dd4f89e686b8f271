/*
 * Snapshot of calendar items, event infos and event groups that supports looking up an info by Id
 * and an order-sensitive comparison against another collection. The Id lookup map is built lazily
 * on the first FindNewsInfo call and kept for the collection's lifetime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.EconomicCalendar
{
    public class NewsCollection : INewsCollection
    {
        /// <summary>
        /// Null until the first lookup, then built once from NewsInfos and reused.
        /// </summary>
        private Dictionary<string, IEconomicEventInfo> _newsInfosDictionary;

        public NewsCollection(IEconomicCalendarItemInfo[] newsItems, IEconomicEventInfo[] newsInfos, IEconomicEventGroupInfo[] newGroups)
        {
            NewsItems = newsItems;
            NewsInfos = newsInfos;
            NewGroups = newGroups;
        }

        public IEconomicCalendarItemInfo[] NewsItems { get; }

        public IEconomicEventInfo[] NewsInfos { get; }

        public IEconomicEventGroupInfo[] NewGroups { get; }

        public IEconomicEventInfo FindNewsInfo(string id)
        {
            EnsureDictionaryInitialized();

            return _newsInfosDictionary.GetItemOrDefault(id);
        }

        public bool ContainsSameNews(INewsCollection otherCollection)
        {
            // NewsItems take part only through their count; groups and infos are then compared
            // pair by pair in array order, so the same news in a different order is reported as
            // different.
            if (otherCollection.NewsItems.Length != NewsItems.Length)
                return false;

            if (otherCollection.NewGroups.Length != NewGroups.Length)
                return false;



            foreach (var newGroups in NewGroups.Zip(otherCollection.NewGroups, Tuple.Create))
            {

                if (newGroups.Item1.DateUserTime != newGroups.Item2.DateUserTime)
                    return false;
            }

            foreach (var newsInfos in NewsInfos.Zip(otherCollection.NewsInfos, Tuple.Create))
            {
                if (newsInfos.Item1.Id != newsInfos.Item2.Id)
                    return false;
            }

            return true;
        }

        private void EnsureDictionaryInitialized()
        {
            if (_newsInfosDictionary != null)
                return;

            // ToDictionary throws ArgumentException if two infos share an Id, and a null Id cannot
            // be a key, so FindNewsInfo requires unique, non-null Ids.
            _newsInfosDictionary = NewsInfos.ToDictionary(info => info.Id);
        }
    }
}
