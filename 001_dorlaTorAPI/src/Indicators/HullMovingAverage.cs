/*
 * Adds nothing to MovingAverage; the interface only marks this kind by type.
 */
namespace dorlaTor.API.Indicators
{
    public interface HullMovingAverage : MovingAverage
    {
    }
}
