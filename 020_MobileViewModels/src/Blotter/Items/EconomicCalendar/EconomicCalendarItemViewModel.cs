/*
 * Presents an economic calendar event as a blotter card that follows changes to its item. Title,
 * currency and country code are calculated fields that read the item's current event info, and a
 * news info child view model is built from the same info. When the item raises Updated, the three
 * fields are refreshed and the child is disposed and recreated. Two navigation commands open the
 * affected-symbol list for the event's currency, after tracking an analytics tap, or the news
 * details screen. Dispose unsubscribes from the item before releasing the child and both commands.
 */
using Common.Domain.Analytic;
using Common.Domain.EconomicCalendar;
using Common.ViewModels.Threading;
using Core.Container;
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.Blotter.ValueSources;
using Mobile.ViewModels.Navigation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using Mobile.ViewModels.Blotter.Analytic.Events;

namespace Mobile.ViewModels.Blotter.Items.EconomicCalendar
{
    public class EconomicCalendarItemViewModel : BlotterItemViewModelBase, IEconomicCalendarItemViewModel
    {
        private readonly ICalculatedField<string> _countryCode;
        private readonly ICalculatedField<string> _currency;
        private readonly IEconomicCalendarBlotterItem _item;
        private readonly INavigationService _navigationService;
        private readonly INewsInfoViewModelFactory _newsInfoViewModelFactory;
        private readonly INewsNavigationService _newsNavigationService;
        private readonly ICalculatedField<string> _title;

        private INewsInfoViewModel _newsInfoViewModel;

        public EconomicCalendarItemViewModel(IEconomicCalendarBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory, INewsInfoViewModelFactory newsInfoViewModelFactory, 
            INavigationService navigationService, INavigationCommandFactory navigationCommandFactory, INewsNavigationService newsNavigationService, IAnalyticService analyticService) : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            _item = item;
            _newsInfoViewModelFactory = newsInfoViewModelFactory;
            _navigationService = navigationService;
            _newsNavigationService = newsNavigationService;

            // This runs before any field is created. NewsInfoViewModel is still null here, so the
            // dispose step inside is skipped on the first call.
            RecreateNewsInfoViewModel();

            ShowAffectedSymbolsCommand = navigationCommandFactory.Create(ShowAffectedSymbols);
            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails);

            // The lambdas read EventInfo through the item on each evaluation, so Refresh picks up
            // whatever event info the item holds after an update.
            _title = CalculatedFields.CreateCalculatedField(this, nameof(Title), () => string.Format(MobileStrings.EconomicCalendarColon_0, EventInfo.Name));
            _currency = CalculatedFields.CreateCalculatedField(this, nameof(Currency), () => EventInfo.Currency);
            _countryCode = CalculatedFields.CreateCalculatedField(this, nameof(CountryCode), () => EventInfo.CountryCode);

            // Subscribing is the last step of the constructor. Because of that, the handler cannot
            // run before the calculated fields and the child view model are assigned.
            _item.Updated += OnItemUpdated;
        }

        /// <summary>
        /// There is no cached copy: every read goes through the item, so commands always act on its
        /// latest event info.
        /// </summary>
        private IEconomicEventInfo EventInfo => _item.EventInfo;
        public INavigationCommand ShowDetailsCommand { get; }
        public INavigationCommand ShowAffectedSymbolsCommand { get; }
        public string Currency => _currency.Value;
        public string CountryCode => _countryCode.Value;
        public string Title => _title.Value;
        public INewsInfoViewModel NewsInfoViewModel
        {
            get { return _newsInfoViewModel; }
            // The setter is private, so only RecreateNewsInfoViewModel replaces the child.
            private set { SetProperty(ref _newsInfoViewModel, value); }
        }

        private void ShowAffectedSymbols()
        {
            // The tap is tracked before navigation, using this card's id and analytic type from
            // the base class.
            AnalyticService.Track(new CalendarAffectedSymbolsTapAnalyticEvent(ItemId, AnalyticItemType));
            var parameters = new AffectedSymbolListViewModelParameters
            {
                Currency = EventInfo.Currency
            };
            _navigationService.Push(typeof(AffectedSymbolListViewModel), parameters);
        }

        private void RecreateNewsInfoViewModel()
        {
            // The old child is disposed before the new one is assigned, so a replaced instance
            // does not stay alive alongside its successor.
            NewsInfoViewModel?.Dispose();
            NewsInfoViewModel = _newsInfoViewModelFactory.Create(EventInfo, true);
        }

        /// <summary>
        /// The text fields are refreshed first, and then the child is rebuilt from the same updated
        /// event info.
        /// </summary>
        void OnItemUpdated()
        {
            _title.Refresh();
            _currency.Refresh();
            _countryCode.Refresh();
            RecreateNewsInfoViewModel();
        }

        private void ShowDetails()
        {
            _newsNavigationService.PushDetailsScreen(EventInfo);
        }

        public override void Dispose()
        {
            // Unsubscribing comes first, so an Updated event raised during disposal cannot create
            // a new child after the current one is released.
            _item.Updated -= OnItemUpdated;

            NewsInfoViewModel?.Dispose();
            ShowAffectedSymbolsCommand.Dispose();
            ShowDetailsCommand.Dispose();
            base.Dispose();
        }
    }
}
