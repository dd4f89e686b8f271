/*
 * Presents one Autochartist blotter entry. It builds a fixed title from the symbol name or alias,
 * the pattern and the interval, and offers commands that push a details page or the symbol aliases
 * settings page. When a symbol context and trade side can both be obtained, it also holds a trade
 * panel. Spot quote subscription follows IsInVisibleArea: becoming visible subscribes for the
 * symbol and becoming hidden releases it. Dispose unsubscribes first and then disposes the
 * children this instance created, before the base.
 */
using System;
using Mobile.Domain.Autochartist;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Blotter.Items.Autochartist.Trade;
using Mobile.ViewModels.Blotter.ValueSources;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Common.Domain.Analytic;
using Common.Domain.ChartFrames;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.TrendBars;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Blotter.Items.Autochartist
{
    public class AutochartistItemViewModel : BlotterItemViewModelBase, IAutochartistItemViewModel
    {
        /// <summary>
        /// Shared by all instances and used only by GetIntervalString when an interval cannot be
        /// converted.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AutochartistItemViewModel");

        private readonly IAutochartist _autochartist;
        private readonly IBlotterAutochartistDetailsViewModelFactory _autochartistDetailsViewModelFactory;
        private readonly IAutochartistTradeViewModelFactory _autochartistTradeViewModelFactory;
        private readonly IAutochartistBlotterItem _blotterItem;
        private readonly INavigationService _navigationService;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactory;
        private readonly ISymbol _symbolModel;

        /// <summary>
        /// Starts false, so no quote subscription exists until the view reports the item as
        /// visible. Writes go through this field so that OnIsInVisibleAreaChanged runs.
        /// </summary>
        private readonly IMobileThreadSafeField<bool> _isInVisibleAreaField;

        /// <summary>
        /// Holds the current quote subscription so it can be released. It is null whenever nothing
        /// is subscribed.
        /// </summary>
        private ISubscription? _subscriptionToQuotes;

        /// <summary>
        /// Backing field for TradeViewModel. It stays null when TryToCreateTradeViewModel bails
        /// out.
        /// </summary>
        private IAutochartistTradeViewModel? _tradeViewModel;

        /// <summary>
        /// Source tag passed to the details page and the trade panel, so orders placed from either
        /// carry the same name.
        /// </summary>
        private readonly string _methodName;

        public AutochartistItemViewModel(
            IAutochartistBlotterItem blotterItem,
            IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IFactory<IAutochartist, IAutochartistViewModel> autochartistViewModelFactory,
            IBlotterAutochartistDetailsViewModelFactory autochartistDetailsViewModelFactory,
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactory,
            IAutochartistTradeViewModelFactory autochartistTradeViewModelFactory,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            IAnalyticService analyticService)
            : base(blotterItem, blotterTimeValueSourceFactory, analyticService)
        {
            _blotterItem = blotterItem;
            _autochartistDetailsViewModelFactory = autochartistDetailsViewModelFactory;
            _symbolContextFactory = symbolContextFactory;
            _autochartistTradeViewModelFactory = autochartistTradeViewModelFactory;
            _navigationService = navigationService;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;

            _autochartist = _blotterItem.Autochartist;
            // The null-forgiving operator only silences the compiler, and the value may still be
            // null. The next line records that case, and every method that uses the symbol checks
            // for null again.
            _symbolModel = _blotterItem.SymbolModel!;
            IsSymbolApplicable = _symbolModel != null;

            // If the id prints as 42, the tag is "blotter_Autochartist_42". A null id gives
            // "blotter_Autochartist_unknown".
            _methodName = $"blotter_Autochartist_{_blotterItem.DynamicAndNotUniqueId?.ToString() ?? "unknown"}";

            // This must run after _symbolModel and _autochartist are assigned, because FormatTitle
            // reads both. Title is computed once and never refreshed.
            Title = FormatTitle();

            // IsSymbolApplicable is fixed at construction, so both commands are either always
            // enabled or always disabled.
            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails, () => IsSymbolApplicable);
            ShowSettingsCommand = navigationCommandFactory.Create(ShowSettings, () => IsSymbolApplicable);

            AutochartistViewModel = autochartistViewModelFactory.Create(_autochartist);

            // The change callback is wired here, so any later IsInVisibleArea write toggles the
            // quote subscription.
            _isInVisibleAreaField = MobileThreadSafeFields.CreateMutable<bool>(this, false, OnIsInVisibleAreaChanged);

            // The trade panel is attempted once, at construction. If it fails, TradeViewModel
            // remains null for the life of the item.
            TryToCreateTradeViewModel();
        }

        public string Title { get; }
        public IAutochartistViewModel AutochartistViewModel { get; }

        public IAutochartistTradeViewModel? TradeViewModel
        {
            get => _tradeViewModel;
            private set => SetProperty(ref _tradeViewModel, value);
        }

        public bool IsSymbolApplicable { get; }

        public IMobileCommand ShowDetailsCommand { get; }
        public IMobileCommand ShowSettingsCommand { get; }

        public bool IsInVisibleArea
        {
            get => _isInVisibleAreaField.Get();
            set => _isInVisibleAreaField.Set(value);
        }

        /// <summary>
        /// True subscribes and false unsubscribes. Visibility is the only thing that drives the
        /// quote subscription.
        /// </summary>
        private void OnIsInVisibleAreaChanged(bool latestValue)
        {
            if (latestValue)
            {
                TryToSubscribeToSymbol();
            }
            else
            {
                TryToUnsubscribeFromSymbol();
            }
        }

        private void TryToSubscribeToSymbol()
        {
            if (_symbolModel == null)
            {
                return;
            }

            // Subscribes for just this symbol, wrapped as a one-element array, and keeps the
            // handle for TryToUnsubscribeFromSymbol.
            _subscriptionToQuotes = _spotQuoteSubscriptionManager.SubscribeToSymbols(_symbolModel.AsArray());
        }

        private void TryToUnsubscribeFromSymbol()
        {
            // The null-conditional makes hiding a never-subscribed item a no-op. Clearing the
            // field afterwards makes repeated calls, such as from Dispose, harmless.
            _subscriptionToQuotes?.Unsubscribe();
            _subscriptionToQuotes = null;
        }

        private void ShowDetails()
        {
            if (_symbolModel == null)
            {
                return;
            }

            // The details page receives the symbol name and the same source tag this item uses.
            var viewModel = _autochartistDetailsViewModelFactory.Create(_autochartist, _symbolModel.Name, _methodName);
            _navigationService.Push(viewModel);
        }

        private void ShowSettings()
        {
            if (_symbolModel == null)
            {
                return;
            }

            // Pushes by type rather than by instance, so the navigation service builds the aliases
            // page itself.
            _navigationService.Push(typeof(AutochartistSymbolAliasesViewModel));
        }

        private string FormatTitle()
        {
            // Falls back to the Autochartist's alias when no symbol model exists, so the title
            // still names something.
            var symbolName = _symbolModel?.Name ?? _blotterItem.Autochartist.SymbolAlias;

            // Formats with three arguments: the symbol name or alias, the pattern or the NA text,
            // and the interval's short name.
            return string.Format(
                MobileStrings.AutochartistItemViewModel_AutochartistSymbolTitle_0,
                symbolName,
                _autochartist.Pattern ?? MobileStrings.NA,
                GetIntervalString(_autochartist.Interval));
        }

        /// <summary>
        /// Treats the interval as minutes, converts it to a time frame, and then takes the chart
        /// frame period's short name. Any exception along the way is logged and yields the NA text,
        /// so a bad interval never breaks the title.
        /// </summary>
        private static string GetIntervalString(int interval)
        {
            try
            {
                return ChartFramePeriod
                .FromTimeFrame(interval.FromMinutesToTimeFrame())
                .ToShortName();
            }
            catch (Exception)
            {
                _logger.Warn($"{nameof(interval)} value is invalid: {interval}");
                _logger.Error("Not supported autochartist interval");
                return MobileStrings.NA;
            }
        }

        private void TryToCreateTradeViewModel()
        {
            if (_symbolModel == null)
            {
                return;
            }

            var symbolContext = _symbolContextFactory.CreateForSymbol(_symbolModel);

            // Both a symbol context and a trade side are required. If either is missing, no trade
            // panel is shown.
            if (symbolContext == null || !_autochartist.TryToGetTradeSide(out var tradeSide))
            {
                return;
            }

            // The trade side is nullable, and .Value is read only after TryToGetTradeSide has
            // succeeded.
            TradeViewModel = _autochartistTradeViewModelFactory.Create(symbolContext, tradeSide.Value, _methodName);
        }

        public override void Dispose()
        {
            // Unsubscribing comes first so that no quote subscription outlives the item. The owned
            // children are disposed next, and the base runs last.
            TryToUnsubscribeFromSymbol();
            _isInVisibleAreaField.Dispose();
            AutochartistViewModel.Dispose();
            TradeViewModel?.Dispose();
            ShowDetailsCommand.Dispose();

            base.Dispose();
        }
    }
}
