/*
 * Declares a member-less type for chart dispatcher messages addressed to the UI thread.
 */
namespace Mobile.ViewModels.Chart.ChartDispatcher
{
    public interface IToUIThreadMessage
    {
    }
}
