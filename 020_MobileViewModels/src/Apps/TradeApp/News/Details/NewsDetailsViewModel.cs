/*
 * Page view model that loads a single economic calendar event and shows it as a news info view
 * model. InitializeAsync stores the id, date time and asset from the parameters and then awaits
 * the lookup. The lookup waits for the repository to be ready, fetches the event and creates the
 * info view model. IsLoading starts true and turns false only once an event is found, so a missing
 * event leaves the page in its loading state. Dispose cancels the page's own token first, which
 * stops a pending lookup, and then disposes the info view model.
 */
using Common.Domain.EconomicCalendar.Repositories;
using Common.Domain.Extensions;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Main;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.TradeApp.News.Details
{
	[Export(InstanceKind.PerDependency, typeof(INewsDetailsViewModel), typeof(NewsDetailsViewModel))]
	public class NewsDetailsViewModel : PageViewModel<NewsDetailsViewModelParameters>, INewsDetailsViewModel
	{
		private readonly IPrivateCancellationToken _cancellationToken;
		private readonly IEconomicCalendarRepository _economicCalendarRepository;
		private readonly INewsInfoViewModelFactory _newsInfoViewModelFactory;
		private string _asset;
		private DateTime _dateTime;
		private string _newsInfoId;
		private INewsInfoViewModel _newsInfoViewModel;
		private bool _isLoading = true;

		public NewsDetailsViewModel(INewsInfoViewModelFactory newsInfoViewModelFactory, IEconomicCalendarRepository economicCalendarRepository,
			IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory) : base(mainThreadDispatcher, privateCancellationTokenFactory)
		{
			_newsInfoViewModelFactory = newsInfoViewModelFactory;
			_economicCalendarRepository = economicCalendarRepository;

			// This private token belongs to the page and is separate from the token passed to
			// InitializeAsync. Its public token is what both repository calls observe.
			_cancellationToken = privateCancellationTokenFactory.Create();
		}

		public override string Title => MobileStrings.EventDetails;
		public override string AnalyticScreenId => "NewsDetails";

		public INewsInfoViewModel NewsInfoViewModel
		{
			get => _newsInfoViewModel;
			private set
			{
				_newsInfoViewModel = value;
				RaisePropertyChanged(nameof(NewsInfoViewModel));
			}
		}

		public bool IsLoading
		{
			get => _isLoading;
			private set => SetProperty(ref _isLoading, value);
		}

		protected override async Task InitializeAsync(NewsDetailsViewModelParameters parameters, IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(parameters, cancellationToken);

			_newsInfoId = parameters.NewsInfoId;
			_dateTime = parameters.DateTime;
			_asset = parameters.Asset;

			// The lookup is wrapped in HandleCancellation because Dispose may cancel its token
			// while it is still running.
			await GetNewsInfoByIdAsync().HandleCancellation();
		}

		private async Task GetNewsInfoByIdAsync()
		{
			await _economicCalendarRepository.ReadyAsync(_cancellationToken.PublicToken);

			var eventInfo = (await _economicCalendarRepository.GetByIdAsync(_asset, _newsInfoId, _dateTime, true, _cancellationToken.PublicToken)).EventInfo;

			if (eventInfo == null)
				return;

			NewsInfoViewModel = _newsInfoViewModelFactory.Create(eventInfo, true);
			IsLoading = false;
		}

		public override void Dispose()
		{
			_cancellationToken.Cancel();

			NewsInfoViewModel?.Dispose();

			base.Dispose();
		}
	}
}
