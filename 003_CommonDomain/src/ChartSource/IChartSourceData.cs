/*
 * Holds chart source data as an indexed sequence that can be cleared, frozen, cloned, sliced and
 * merged with other data. AddRange and InsertRange take non-null data and return an int. Open time
 * lookups map between an index and a DateTimeKey.
 */
using JetBrains.Annotations;
using Common.Domain.TrendBars;

namespace Common.Domain.ChartSource
{
    public interface IChartSourceData
    {
        int Count { get; }
        void Clear();
        void Freeze();

        int AddRange([JetBrains.Annotations.NotNull] IChartSourceData anotherData);
        int InsertRange([JetBrains.Annotations.NotNull] IChartSourceData anotherData);
        IChartSourceData Clone();
        IChartSourceData GetRange(int index, int count);
        DateTimeKey GetOpenTimeByIndex(int index);
        int GetIndexByOpenTime(DateTimeKey openTime, bool estimate);
    }
}
