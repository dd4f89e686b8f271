/*
 * Builds the body of a target card: story text, image, term, and commands for details and symbol
 * alias settings. When the item has a resolved symbol, it also builds an activated tap-trade view
 * model. Spot quote subscriptions follow visibility: setting IsInVisibleArea to true subscribes to
 * quotes for the card's symbol, and setting it to false unsubscribes. Without a symbol, the symbol
 * context stays null, no trade view model exists, and subscribing does nothing. Dispose
 * unsubscribes first and then releases the visibility field, the trade view model, the image and
 * the details command.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Targets;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Details;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Targets.Trade;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Blotter.Items.Target
{
    [Export(InstanceKind.PerDependency, typeof(ITargetCardContentViewModel))]
    public class TargetCardContentViewModel : ViewModel, ITargetCardContentViewModel
    {
        private readonly IMobileThreadSafeField<bool> _isInVisibleAreaField;
        private readonly INavigationService _navigationService;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly ISymbolContext _symbolContext;
        private readonly ITargetConstantContext _targetContext;
        private readonly IBlotterTargetDetailsViewModelFactory _targetDetailsViewModelFactory;
        /// <summary>
        /// Holds the active quote subscription while the card is visible. It is null while hidden,
        /// or when there is no symbol context.
        /// </summary>
        private ISubscription _subscriptionToQuotes;

        public TargetCardContentViewModel(ITargetBlotterItem blotterItem,
            ITargetTradeViewModelFactory tradeViewModelFactory, IFactory<ITarget, ITargetConstantContext> targetConstantContextFactory,
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactory, IFactory<string, IImageViewModel> imageViewModelFactory, IBlotterTargetDetailsViewModelFactory targetDetailsViewModelFactory, INavigationService navigationService, INavigationCommandFactory navigationCommandFactory,ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager)
        {
            // A symbol context exists only when the item resolved a symbol. Leaving it null later
            // disables both trading and quote subscription for this card.
            if (blotterItem.SymbolModel != null)
            {
                _symbolContext = symbolContextFactory.CreateForSymbol(blotterItem.SymbolModel);
            }

            ITarget target = blotterItem.Target;
            _targetContext = targetConstantContextFactory.Create(target);
            _targetDetailsViewModelFactory = targetDetailsViewModelFactory;
            _navigationService = navigationService;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;

            StoryTitle = target.Story.Title;
            StorySummary = target.Story.Summary;
            ImageViewModel = imageViewModelFactory.Create(target.ImageUrl);
            Term = target.Term.ToDisplayString();
            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails);
            ShowSettingsCommand = navigationCommandFactory.Create(ShowSettings);

            // The field starts false, so nothing is subscribed until the view marks the card as
            // visible. The callback receives the new value.
            _isInVisibleAreaField = MobileThreadSafeFields.CreateMutable(this,false,OnIsInVisibleAreaChanged);

            // This early return leaves TradeViewModel null for cards without a symbol, which is
            // why Dispose uses a null-conditional call on it.
            if (_symbolContext == null)
            {
                return;
            }

            // The prefix joins fixed text with the item's dynamic id, or "unknown" when that id is
            // null. For example, id 42 gives blotter_Target_42.
            string tapTradeViewModelIdPrefix = "blotter_Target_" + (blotterItem.DynamicAndNotUniqueId?.ToString() ?? "unknown");
            TradeViewModel = tradeViewModelFactory.Create(_symbolContext, _targetContext, null,TapTradeMode.WithConfirmation, tapTradeViewModelIdPrefix);
            TradeViewModel.Activate();
        }

        public INavigationCommand ShowSettingsCommand { get; }
        public INavigationCommand ShowDetailsCommand { get; }

        public string Term { get; }
        public IImageViewModel ImageViewModel { get; }
        public string StoryTitle { get; }
        public ITargetTradeViewModel TradeViewModel { get; }
        public string StorySummary { get; }

        public bool IsInVisibleArea
        {
            get { return _isInVisibleAreaField.Get(); }
            set { _isInVisibleAreaField.Set(value); }
        }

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
            if (_symbolContext == null)
            {
                return;
            }
            // Subscribes with a one-element array holding the context's symbol, and keeps the
            // handle so a later hide can end it.
            _subscriptionToQuotes = _spotQuoteSubscriptionManager.SubscribeToSymbols(_symbolContext.Value.AsArray());
        }

        private void TryToUnsubscribeFromSymbol()
        {
            // The null-conditional call and the reset make repeat calls do nothing. Dispose can
            // therefore call this whether or not the card was ever visible.
            _subscriptionToQuotes?.Unsubscribe();
            _subscriptionToQuotes = null;
        }

        private void ShowDetails()
        {
            // The details factory receives the symbol context even when it is null, together with
            // the target context shared with the trade view model.
            IBlotterTargetDetailsViewModel viewModel = _targetDetailsViewModelFactory.Create(_symbolContext, _targetContext);
            _navigationService.Push(viewModel);
        }

        private void ShowSettings()
        {
            _navigationService.Push(typeof(TradingCentralSymbolAliasesViewModel));
        }
        
        public void Dispose()
        {
            TryToUnsubscribeFromSymbol();
            _isInVisibleAreaField.Dispose();
            TradeViewModel?.Dispose();
            ImageViewModel.Dispose();
            ShowDetailsCommand.Dispose();
        }
    }
}
