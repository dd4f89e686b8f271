/*
 * Persisted list of recently-used entries. It starts as an empty list, and its map registers it as
 * a collection under the IndicatorParams property name.
 */
using System.Collections.Generic;
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed
{
    public class RecentlyUsedIndicatorsMemento
    {
        public List<RecentlyUsedIndicatorParamsMemento> IndicatorParams { get; set; } = new List<RecentlyUsedIndicatorParamsMemento>();
    }

    public class RecentlyUsedIndicatorsMementoMap : ClassMap<RecentlyUsedIndicatorsMemento>
    {
        public RecentlyUsedIndicatorsMementoMap()
        {
            MapAsCollection<List<RecentlyUsedIndicatorParamsMemento>>(nameof(RecentlyUsedIndicatorsMemento.IndicatorParams),
                m => m.IndicatorParams, (m, value) => m.IndicatorParams = value);
        }
    }
}
