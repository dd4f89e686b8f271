/*
 * Names eight moving-average kinds, one for each MovingAverage sub-interface; Simple, as member
 * zero, is the default value.
 */
namespace dorlaTor.API
{
    public enum MovingAverageType
    {
        Simple,
        Exponential,
        TimeSeries,
        Triangular,
        VIDYA,
        Weighted,
        WilderSmoothing,
        Hull
    }
}
