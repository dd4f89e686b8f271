/*
 * Callback for listeners registered on the clock service's second-passed event.
 */
namespace Common.Domain.Time
{
    public interface ISecondPassedEventListener
    {
        void OnSecondPassed();
    }
}
