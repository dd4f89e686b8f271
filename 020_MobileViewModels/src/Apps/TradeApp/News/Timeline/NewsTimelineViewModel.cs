/*
 * Page view model that lists economic calendar events, grouped under headers, for a symbol's base
 * and quote assets, and opens an event's details when a row is selected. Loading goes through one
 * singular async operation, started from InitializeAsync, from a new filter choice, and from the
 * repository's Ready event once the page is initialized. Each load fetches events for the current
 * filter, groups them through the timeline provider and replaces the repository items collection.
 * That collection feeds both the view model collection behind Items and the next item index source
 * behind IndexToScroll.
 */
using Common.Domain.Async;
using Common.Domain.Repositories.Collections;
using Common.Domain.EconomicCalendar;
using Common.Domain.EconomicCalendar.Repositories;
using Common.Domain.EconomicCalendar.TimeFilter;
using Common.Domain.Extensions;
using Common.Domain.ValueSources;
using Common.ViewModels.Collections;
using Common.ViewModels.Threading;
using Common.ViewModels.ValueSources;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.EconomicCalendar;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.ValueSources.Threading;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
	[Export(InstanceKind.PerDependency, typeof(INewsTimelineViewModel), typeof(NewsTimelineViewModel))]
	public class NewsTimelineViewModel : PageViewModel<NewsTimelineViewModelParameters>, INewsTimelineViewModel
	{
		private readonly IPrivateCancellationToken _cancellationToken;
		private readonly IEconomicCalendarRepository _economicCalendarRepository;
		/// <summary>
		/// Every reload goes through Start on this operation rather than calling GetNewsAsync
		/// directly.
		/// </summary>
		private readonly ISingularAsyncOperation _getNewsOperation;
		private readonly IRepositoryItemsCollection<IEconomicCalendarItemInfo> _items;
		private readonly INewsNavigationService _newsNavigationService;
		private readonly IViewModelCollection<INewsInfoViewModelBase> _newsViewModelCollection;
		private readonly IMobileThreadSafeField<int?> _selectedEventIndex;
		private readonly ISelectNewsFilterDialogService _selectNewsFilterDialogService;
		private readonly ICalculatedField<bool> _showNoEvents;
		private readonly ITimeLineNewsProvider _timeLineNewsProvider;
		private string _baseAssetName;
		/// <summary>
		/// The current period filter. It starts as All and is replaced by the dialog choice just
		/// before a reload.
		/// </summary>
		private DateTimeFilter _filter;
		private string _quoteAssetName;
		private string _title;

		public NewsTimelineViewModel(ITimeLineNewsProvider timeLineNewsProvider,
			IEconomicCalendarRepository economicCalendarRepository,
			INewsItemViewModelFactory newsItemViewModelFactory,
			ISingularAsyncOperationFactory singularAsyncOperationFactory,
			IViewModelCollectionFactory viewModelCollectionFactory,
			IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory,
			IMainThreadDispatcher mainThreadDispatcher,
			INewsNavigationService newsNavigationService,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			ISelectNewsFilterDialogService selectNewsFilterDialogService,
			IFactory<IRepositoryItemsCollection<IEconomicCalendarItemInfo>, INextNewsItemIndexValueSource> nextNewsItemIndexValueSourceFactory) : base(mainThreadDispatcher, privateCancellationTokenFactory)
		{
			_timeLineNewsProvider = timeLineNewsProvider;
			_economicCalendarRepository = economicCalendarRepository;
			_selectNewsFilterDialogService = selectNewsFilterDialogService;
			_newsNavigationService = newsNavigationService;
			_items = repositoryItemsCollectionFactory.Create<IEconomicCalendarItemInfo>();
			// Each item is mapped by the news item factory, so groups become headers and events
			// become info view models.
			_newsViewModelCollection = viewModelCollectionFactory.Create<IEconomicCalendarItemInfo, INewsInfoViewModelBase>(_items, newsItemViewModelFactory.Create);

			_getNewsOperation = singularAsyncOperationFactory.Create(GetNewsAsync);

			Items = _newsViewModelCollection.AsUIThreadCollection();

			_cancellationToken = privateCancellationTokenFactory.Create();
			_filter = DateTimeFilter.All;

			ActionButtonCommand = new ActionButtonCommand(new AsyncMobileRelayCommand(AddFilter), ActionButtonType.AddNewsFilter);

			// True only when the page is initialized and no items are loaded, so the empty message
			// does not show before the first load. GetNewsAsync refreshes it explicitly.
			_showNoEvents = CalculatedFields.CreateCalculatedField(this, nameof(ShowNoEvents), () => _items.Count == 0 && IsInitialized);

			// Setting the index calls ShowDetails. That method opens the event and then puts the
			// index back to null, so picking the same row again counts as a new change.
			_selectedEventIndex = MobileThreadSafeFields.CreateMutable<int?>(this, null, ShowDetails);

			var nextNewsItemIndexValueSource = nextNewsItemIndexValueSourceFactory.Create(_items);
			IndexToScroll = nextNewsItemIndexValueSource.ToThreadSafeViewModel();

			// Unsubscribed in Dispose. Ready events that arrive before initialization are ignored
			// by the handler.
			_economicCalendarRepository.Ready += EconomicCalendarRepositoryOnReady;
		}

		public int? SelectedEventIndex
		{
			get => _selectedEventIndex.Get();
			set => _selectedEventIndex.Set(value);
		}

		public UIThreadCollection<INewsInfoViewModelBase> Items { get; }
		public IValueSourceViewModel<int?> IndexToScroll { get; }

		public bool ShowNoEvents => _showNoEvents.Value;
		public ActionButtonCommand ActionButtonCommand { get; }

		public override string Title => _title;
		public override string AnalyticScreenId => "NewsTimeline";

		private async Task AddFilter()
		{
			var result = await _selectNewsFilterDialogService.Show();

			// A dialog result that is not a success keeps the current filter and skips the reload.
			if (!result.IsSuccess)
				return;

			_filter = result.Value;
			_getNewsOperation.Start();
		}

		private void ShowDetails(int? selectedIndex)
		{
			// A null index, or one that is out of range for Items, is ignored.
			if (selectedIndex == null || selectedIndex < 0 || selectedIndex >= Items.Count)
				return;

			// Any row that is not an INewsInfoViewModel comes out null here and is not opened.
			var newsInfoViewModel = _newsViewModelCollection?.ElementAt(selectedIndex.Value) as INewsInfoViewModel;
			if (newsInfoViewModel == null)
				return;

			var newsInfo = newsInfoViewModel.EconomicEventInfo;
			_newsNavigationService.PushDetailsScreen(newsInfo);

			SelectedEventIndex = null;
		}

		protected override async Task InitializeAsync(NewsTimelineViewModelParameters parameters, IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(parameters, cancellationToken);

			_baseAssetName = parameters.BaseAssetName;
			_quoteAssetName = parameters.QuoteAssetName;
			// SymbolName fills the localized calendar title. The change is raised by hand because
			// Title only returns the field.
			_title = string.Format(MobileStrings._0__Calendar, parameters.SymbolName);

			RaisePropertyChanged(nameof(Title));

			// This first load runs only after the asset names are stored, since GetNewsAsync reads
			// them.
			_getNewsOperation.Start();
		}

		private async Task GetNewsAsync(IPublicCancellationToken cancellationToken)
		{
			await _economicCalendarRepository.ReadyAsync(cancellationToken);

			var getEventsResult = await _economicCalendarRepository.GetAsync(_baseAssetName, _quoteAssetName, _filter, true, cancellationToken);

			// When the fetch fails, the previous items stay in place and ShowNoEvents is not
			// refreshed.
			if (!getEventsResult.Succeed)
				return;

			await _timeLineNewsProvider.ReadyAsync(cancellationToken);

			var news = _timeLineNewsProvider.GetNewsWithGroups(getEventsResult.Events);

			// Clear followed by AddRange replaces the whole list. The collection's change
			// notifications then rebuild the rows and recalculate the scroll index.
			_items.Clear();
			_items.AddRange(news.NewsItems);

			_showNoEvents.Refresh();
		}

		private void EconomicCalendarRepositoryOnReady()
		{
			// Before initialization the asset names are not yet set, and InitializeAsync starts
			// the first load itself.
			if (IsInitialized)
				_getNewsOperation.Start();
		}

		public override void Dispose()
		{
			// The Ready handler is detached and the page token is cancelled first. Only then are
			// the scroll source, operation, collection, command and index field disposed.
			_economicCalendarRepository.Ready -= EconomicCalendarRepositoryOnReady;
			_cancellationToken.Cancel();
			IndexToScroll.Dispose();
			_getNewsOperation.Dispose();
			Items.Dispose();
			ActionButtonCommand.Dispose();

			_selectedEventIndex.Dispose();
			base.Dispose();
		}
	}
}
