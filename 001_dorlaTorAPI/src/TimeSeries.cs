using System;
using dorlaTor.API.Collections;

namespace dorlaTor.API
{
    /// <summary>
    /// Series of bar times, indexed like DataSeries.
    /// </summary>
    public interface TimeSeries : IReadonlyList<DateTime>
    {
    }
}
