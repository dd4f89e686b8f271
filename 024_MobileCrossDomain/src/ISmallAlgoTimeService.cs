/*
 * Converts times between UTC and AlgoTimeZone in both directions.
 */
using System;

namespace Mobile.CrossDomain
{
  public interface ISmallAlgoTimeService
  {
    TimeZoneInfo AlgoTimeZone { get; }

    DateTime AlgoTimeToUtc(DateTime algoTime);

    DateTime UtcToAlgoTime(DateTime timeInUtcTimeZone);
  }
}
