using dorlaTor.API.Collections;

namespace dorlaTor.API
{
    /// <summary>
    /// Series of values, one per bar; index 0 is the oldest bar and Count - 1 the latest.
    /// </summary>
    public interface DataSeries : IReadonlyList<double>
    {
    }
}
