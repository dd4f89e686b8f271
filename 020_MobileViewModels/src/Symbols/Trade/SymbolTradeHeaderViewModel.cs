/*
 * Composes the header of a symbol's trade screen from three parts. An info view model is built
 * once in the constructor for the symbol context, and the favorite and status button states are
 * kept exactly as passed in. A quotes view model exists only between Activate and Deactivate. The
 * quotes view model gets both the symbol and size contexts, so it follows the same instrument and
 * size as the screen that owns this header. Dispose releases the info view model and any quotes
 * view model that is still active.
 */
using Common.Domain.Application.Ready;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.GuiSettings.Extensions;
using Mobile.Domain.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade.Quotes;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Symbols.Trade
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolTradeHeaderViewModel))]
    public class SymbolTradeHeaderViewModel : ViewModel, ISymbolTradeHeaderViewModel
    {
        private readonly ISizeContext _sizeContext;
        private readonly ISymbolContext _symbolContext;
        private readonly IFactory<ISymbolContext, ISizeContext, ISymbolTradeQuotesViewModel> _symbolTradeQuotesViewModelFactory;
        /// <summary>
        /// Null before the first Activate and after each Deactivate; bindings learn of each change
        /// through the setter's property-changed notification.
        /// </summary>
        private ISymbolTradeQuotesViewModel _quotesViewModel;

        public SymbolTradeHeaderViewModel(ISymbolContext symbolContext, ISizeContext sizeContext,
            FavoriteButtonStatus favoriteButtonStatus, StatusButtonStatus statusButtonStatus,
            IFactory<ISymbolContext, ISymbolInfoViewModelPerDependency> symbolInfoViewModelFactory,
            IFactory<ISymbolContext, ISizeContext, ISymbolTradeQuotesViewModel> symbolTradeQuotesViewModelFactory)
        {
            _symbolContext = symbolContext;
            _sizeContext = sizeContext;
            InfoViewModel = symbolInfoViewModelFactory.Create(_symbolContext);
            FavoriteButtonStatus = favoriteButtonStatus;
            StatusButtonStatus = statusButtonStatus;
            _symbolTradeQuotesViewModelFactory = symbolTradeQuotesViewModelFactory;
        }

        public void Activate()
        {
            // Builds a new quotes view model on every call, so each activation gets its own
            // instance tied to the current contexts; Deactivate is the counterpart that disposes
            // it.
            QuotesViewModel = _symbolTradeQuotesViewModelFactory.Create(_symbolContext, _sizeContext);
        }

        public void Deactivate()
        {
            // Null-conditional because Deactivate may run before any Activate; clearing the
            // property afterwards raises a change, so bindings see null instead of a disposed
            // instance.
            QuotesViewModel?.Dispose();
            QuotesViewModel = null;
        }

        public ISymbolInfoViewModelPerDependency InfoViewModel { get; }

        public ISymbolTradeQuotesViewModel QuotesViewModel
        {
            get => _quotesViewModel;
            private set
            {
                _quotesViewModel = value;
                RaisePropertyChanged();
            }
        }

        public StatusButtonStatus StatusButtonStatus { get; }

        public FavoriteButtonStatus FavoriteButtonStatus { get; }

        public void Dispose()
        {
            // Quotes may already be null after Deactivate, while the info view model is created in
            // the constructor and always exists.
            QuotesViewModel?.Dispose();
            InfoViewModel.Dispose();
        }
    }
}
