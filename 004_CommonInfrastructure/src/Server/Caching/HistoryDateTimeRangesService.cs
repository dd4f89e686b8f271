namespace Common.Infrastructure.Server.Caching
{
    using System;
    using System.Collections.Generic;
    using Core.Container.Attributes;
    using Core.Framework.Extension.DateTimeRange;

    [Export(InstanceKind.Single, typeof(IHistoryDateTimeRangesService))]
    public class HistoryDateTimeRangesService : IHistoryDateTimeRangesService
    {
        /// <summary>
        /// Cuts each range, in order, into consecutive pieces of maxRange; the last piece of a
        /// range ends at its To. A range no longer than maxRange is returned as it is.
        /// </summary>
        public DateTimeRange[] PopulateRanges(DateTimeRange[] rangesToLoad, TimeSpan maxRange)
        {
            if (maxRange <= TimeSpan.Zero)
                throw new ArgumentOutOfRangeException(nameof(maxRange), maxRange, "The range length must be positive.");

            var result = new List<DateTimeRange>();
            foreach (var range in rangesToLoad)
            {
                var from = range.From;
                do
                {
                    var to = range.To - from > maxRange ? from + maxRange : range.To;
                    result.Add(new DateTimeRange(from, to));
                    from = to;
                }
                while (from < range.To);
            }
            return result.ToArray();
        }
    }
}
