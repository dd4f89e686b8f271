/*
 * Opens the details screen for an economic calendar event by copying its id, UTC time and currency
 * into NewsDetailsViewModelParameters and pushing NewsDetailsViewModel.
 */
using Common.Domain.EconomicCalendar;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.News.Details;

namespace Mobile.ViewModels.Navigation
{
    [Export(InstanceKind.Single, typeof(INewsNavigationService))]
    public class NewsNavigationService : INewsNavigationService
    {
        private readonly INavigationService _navigationService;

        public NewsNavigationService(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public void PushDetailsScreen(IEconomicEventInfo eventInfo)
        {
            var parameter = new NewsDetailsViewModelParameters
            {
                NewsInfoId = eventInfo.Id,
                DateTime = eventInfo.UtcDateTime,
                Asset = eventInfo.Currency,
            };

            // A push by type must run on the main thread and is ignored while navigation is
            // locked.
            _navigationService.Push(typeof(NewsDetailsViewModel), parameter);
        }
    }
}
