/*
 * Pairs a conditional remember with a try-restore of the chart start time.
 */
namespace Mobile.ViewModels.Chart.Controllers
{
    public interface IKeepStartTimeUIThreadService
    {
        void RememberStartTimeIfNeeded();
        bool TryToRestoreStartTime();
    }
}
