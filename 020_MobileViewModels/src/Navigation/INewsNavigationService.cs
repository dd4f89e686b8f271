/*
 * Pushes the details screen for an economic calendar event.
 */
using Common.Domain.EconomicCalendar;
namespace Mobile.ViewModels.Navigation
{
    public interface INewsNavigationService
    {
        void PushDetailsScreen(IEconomicEventInfo eventInfo);
    }
}
