/*
 * Creates an AverageExtrapolationBarsService for the given open-time adapter.
 */
namespace Common.Domain.TrendBars.ExtrapolationBars
{
    public static class ExtrapolationBarsFactory
    {
        public static IBarsExtrapolationService CreateAverageOld(IOpenTimeAdapter openTime)
        {
            return new AverageExtrapolationBarsService(openTime);
        }
    }
}
