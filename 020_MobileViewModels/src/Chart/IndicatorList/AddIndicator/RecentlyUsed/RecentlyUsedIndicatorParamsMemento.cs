/*
 * Persisted shape of one recently-used entry, holding the indicator name and its last-access time
 * in ticks. The ClassMap maps both properties under their nameof names so the mapper can read and
 * write them. Name defaults to empty.
 */
using System;
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed
{
    public class RecentlyUsedIndicatorParamsMemento
    {
        public long Timestamp { get; set; }
        public string Name { get; set; } = String.Empty;
    }

    public class RecentlyUsedIndicatorParamsMementoMap : ClassMap<RecentlyUsedIndicatorParamsMemento>
    {
        public RecentlyUsedIndicatorParamsMementoMap()
        {
            Map<string>(nameof(RecentlyUsedIndicatorParamsMemento.Name),
                m => m.Name, (m, value) => m.Name = value);
            Map<long>(nameof(RecentlyUsedIndicatorParamsMemento.Timestamp),
                m => m.Timestamp, (m, value) => m.Timestamp = value);
        }
    }
}
