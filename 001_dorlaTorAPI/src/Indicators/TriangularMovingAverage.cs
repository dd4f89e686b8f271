/*
 * Adds no members; it tells this moving-average kind apart only by type.
 */
namespace dorlaTor.API.Indicators
{
    public interface TriangularMovingAverage : MovingAverage
    {
    }
}
