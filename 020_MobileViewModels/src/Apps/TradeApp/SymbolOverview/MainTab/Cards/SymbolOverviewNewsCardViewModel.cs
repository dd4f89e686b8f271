/*
 * Shows the main economic news item for a symbol on the overview screen and links to its details
 * or to the wider news timeline. The constructor starts a singular async operation that waits for
 * the news provider to be ready and fetches the main item for the symbol. If an item exists, the
 * operation wraps it in a news view model. Assigning that view model raises change notification
 * and refreshes IsVisible, so the card stays hidden until an item arrives. ShowDetails does
 * nothing until an item is loaded, while ShowNewsTimeline needs only the symbol. Dispose stops the
 * operation and releases both commands and any loaded item.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Common.Domain.EconomicCalendar;
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Common.ViewModels.SymbolInfo;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolOverviewNewsCardViewModel))]
    public class SymbolOverviewNewsCardViewModel : ViewModel, ISymbolOverviewNewsCardViewModel
    {
        private readonly ISingularAsyncOperation _getMainNewsInfoOperation;
        private readonly ICalculatedField<bool> _isVisible;
        private readonly IMainNewsInfoProvider _mainNewsInfoProvider;
        private readonly INavigationService _navigationService;
        private readonly INewsInfoViewModelFactory _newsInfoViewModelFactory;
        private readonly ISymbol _symbolModel;

        /// <summary>
        /// Stays null until GetMainNewsInfoAsync finds an item, and is never reset to null
        /// afterwards.
        /// </summary>
        private INewsInfoViewModel _mainNewsInfoViewModel;

        public SymbolOverviewNewsCardViewModel(ISymbol symbolModel,
            IMainNewsInfoProvider mainNewsInfoProvider,
            INewsInfoViewModelFactory newsInfoViewModelFactory,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            INavigationService navigationService)
        {
            _symbolModel = symbolModel;
            _mainNewsInfoProvider = mainNewsInfoProvider;
            _newsInfoViewModelFactory = newsInfoViewModelFactory;
            _navigationService = navigationService;

            // True only once a news view model has been assigned. GetMainNewsInfoAsync refreshes
            // it explicitly after the assignment.
            _isVisible = this.CreateCalculatedField(nameof(IsVisible), () => MainNewsInfoViewModel != null);

            MoreEventsCommand = mobileRelayCommandFactory.Create(ShowNewsTimeline);
            ShowDetailsCommand = mobileRelayCommandFactory.Create(ShowDetails);
            _getMainNewsInfoOperation = singularAsyncOperationFactory.Create(GetMainNewsInfoAsync);
            // Started last, after every field that GetMainNewsInfoAsync and the commands read has
            // been assigned.
            _getMainNewsInfoOperation.Start();
        }

        public bool IsVisible => _isVisible.Value;

        public INewsInfoViewModel MainNewsInfoViewModel
        {
            get { return _mainNewsInfoViewModel; }
            private set
            {
                _mainNewsInfoViewModel = value;
                RaisePropertyChanged(nameof(MainNewsInfoViewModel));
            }
        }

        public IMobileCommand MoreEventsCommand { get; }

        public IMobileCommand ShowDetailsCommand { get; }

        /// <summary>
        /// Waits for the provider to report ready before asking it for the symbol's main item.
        /// </summary>
        private async Task GetMainNewsInfoAsync(IPublicCancellationToken cancellationToken)
        {
            await _mainNewsInfoProvider.ReadyAsync(cancellationToken);

            IEconomicEventInfo item = await _mainNewsInfoProvider.GetAsync(_symbolModel, cancellationToken)
                .HandleCancellationForNullable();

            // With no item, MainNewsInfoViewModel stays null and IsVisible stays false, so the
            // card remains hidden.
            if (item == null)
                return;

            MainNewsInfoViewModel = _newsInfoViewModelFactory.Create(item, true);
            // Recomputes IsVisible against the newly assigned view model, which turns the card on.
            _isVisible.Refresh();
        }

        private void ShowDetails()
        {
            // Makes the details command a no-op if it is invoked before an item has loaded.
            if (MainNewsInfoViewModel == null)
                return;

            IEconomicEventInfo info = MainNewsInfoViewModel.EconomicEventInfo;

            // The details page is addressed by the event's id, its UTC time and its currency.
            var parameter = new NewsDetailsViewModelParameters
            {
                NewsInfoId = info.Id,
                DateTime = info.UtcDateTime,
                Asset = info.Currency
            };

            _navigationService.Push(typeof(NewsDetailsViewModel), parameter);
        }

        private void ShowNewsTimeline()
        {
            // The timeline receives the symbol's base and quote asset names together with the
            // symbol name, with no dependence on a loaded news item.
            var parameter = new NewsTimelineViewModelParameters
            {
                BaseAssetName = _symbolModel.BaseAsset.Name,
                QuoteAssetName = _symbolModel.QuoteAsset.Name,
                SymbolName = _symbolModel.Name
            };

            _navigationService.Push(typeof(NewsTimelineViewModel), parameter);
        }

        public void Dispose()
        {
            _getMainNewsInfoOperation.Dispose();
            MoreEventsCommand.Dispose();
            ShowDetailsCommand.Dispose();
            // Null-conditional because the fetch may never have produced an item.
            MainNewsInfoViewModel?.Dispose();
        }
    }
}
