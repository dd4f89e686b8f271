/*
 * Callback for date-time transformation changes, registered through
 * DateTimeTransformationChangedEvent.
 */
namespace Mobile.ViewModels.Chart.Context
{
    public interface IDateTimeTransformationChangedListener
    {
        void OnDateTimeTransformationChanged();
    }
}
