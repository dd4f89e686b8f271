/*
 * Given the ranges to load and a maximum span, returns an array of date-time ranges.
 */
namespace Common.Infrastructure.Server.Caching
{
    using Core.Framework.Extension.DateTimeRange;

    public interface IHistoryDateTimeRangesService
    {
        DateTimeRange[] PopulateRanges(DateTimeRange[] rangesToLoad, System.TimeSpan maxRange);
    }
}
