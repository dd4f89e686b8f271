/*
 * Grades a ping as a PingSpeed, either against a reference good ping or from a millisecond delta,
 * and folds a new ping into an average.
 */
namespace Common.Domain.Connection
{
    public interface IPingSpeedCalculator
    {
        PingSpeed CalculateSpeed(double currentPing, double goodPing);

        PingSpeed CalculateSpeed(double pingDeltaInMilliseconds);

        /// <summary>
        /// currentAverage is nullable, so the call also accepts an average that has no value yet.
        /// </summary>
        double CalculateAverage(double? currentAverage, double newPing);
    }
}
