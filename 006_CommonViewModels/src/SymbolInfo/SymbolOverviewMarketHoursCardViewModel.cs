/*
 * Lists a symbol's trading sessions on an expandable card. The card registers itself as the
 * symbol's update listener. Each update disposes the current session view models, builds new ones
 * from the symbol's sessions, and raises change notifications for TradeSessions and the derived
 * IsVisible. Dispose removes the listener first so no rebuild follows, then disposes the sessions.
 */
namespace Common.ViewModels.SymbolInfo
{
    using System.Linq;
    using Common.Domain.Equality;
    using Common.Domain.Listeners;
    using Common.Domain.Symbols;
    using Common.ViewModels.Symbols;
    using Common.ViewModels.ValueStorage;
    using Core.Container;

    public class SymbolOverviewMarketHoursCardViewModel : ExpandableViewModel, ISymbolOverviewMarketHoursCardViewModel, IUpdatedEventListener
    {
        private readonly ISymbol _symbol;
        private readonly IFactory<ISymbol, ISymbolTradingInterval, ISymbolTradingIntervalViewModel> _tradingIntervalViewModelFactory;

        public ISymbolTradingIntervalViewModel[] TradeSessions { get; private set; }

        public SymbolOverviewMarketHoursCardViewModel(ISymbol symbol, IValueStorageBase<bool> isExpandedStorage, IFactory<ISymbol, ISymbolTradingInterval, ISymbolTradingIntervalViewModel> tradingIntervalViewModelFactory)
            : base(isExpandedStorage)
        {
            _symbol = symbol;
            _tradingIntervalViewModelFactory = tradingIntervalViewModelFactory;
            // Assigned before the listener is added, so any update callback finds an array to
            // dispose.
            TradeSessions = GetTradeSessions();
            _symbol.UpdatedEvent.AddListener(this, true);
        }

        /// <summary>
        /// Computed from TradeSessions, so OnSymbolUpdated must raise its change explicitly. The
        /// card is hidden when the symbol has no sessions.
        /// </summary>
        public bool IsVisible => TradeSessions.Any();

        private void OnSymbolUpdated()
        {
            RecreateTradeSessions();
            RaisePropertyChanged(nameof(TradeSessions));
            RaisePropertyChanged(nameof(IsVisible));
        }

        private void RecreateTradeSessions()
        {
            DisposeTradeSessionViewModels();
            TradeSessions = GetTradeSessions();
        }

        private ISymbolTradingIntervalViewModel[] GetTradeSessions()
        {
            // A null session list yields an empty array, so TradeSessions never holds null and the
            // dispose loop needs no null check.
            return _symbol.TradeSessions?.Select(interval => _tradingIntervalViewModelFactory.Create(_symbol, interval)).ToArray() ?? new ISymbolTradingIntervalViewModel[0];
        }

        public void OnUpdated()
        {
            OnSymbolUpdated();
        }

        public override void Dispose()
        {
            _symbol.UpdatedEvent.RemoveListener(this);
            DisposeTradeSessionViewModels();
            base.Dispose();
        }

        private void DisposeTradeSessionViewModels()
        {
            foreach (var tradeSession in TradeSessions)
            {
                tradeSession.Dispose();
            }
        }
    }
}
