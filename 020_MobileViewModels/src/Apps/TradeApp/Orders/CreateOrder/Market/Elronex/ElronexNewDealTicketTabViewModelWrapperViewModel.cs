/*
 * Stands in for a deal ticket tab view model whose real content is created later, through a lazily
 * resolved factory. Every member is forwarded to that content. Until the content exists, reads
 * return null, false or the default trade side. Writes to TradeSide, Comment and IsMarketOrder are
 * dropped until then. The Content property and the timing of its creation come from the async
 * wrapper base, which receives the main thread dispatcher.
 */
using System;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.SymbolSelector;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex
{
    public class ElronexNewDealTicketTabViewModelWrapperViewModel : AsyncWrapperBase<IElronexNewDealTicketTabViewModel>, IElronexNewDealTicketTabViewModel
    {
        /// <summary>
        /// Lazy delays resolving the factory itself, not just the content, until content is first
        /// created.
        /// </summary>
        private readonly Lazy<IFactory<IElronexNewDealTicketTabViewModel>> _contentFactoryLazy;

        public ElronexNewDealTicketTabViewModelWrapperViewModel(
            Lazy<IFactory<IElronexNewDealTicketTabViewModel>> contentFactoryLazy,
            IMainThreadDispatcher mainThreadDispatcher)
            : base(mainThreadDispatcher)
        {
            _contentFactoryLazy = contentFactoryLazy;
        }

        public Symbols.IMobileSymbolQuotesViewModel SymbolQuotesViewModel => Content?.SymbolQuotesViewModel;
        public ISymbolSelectorViewModel SymbolSelectorViewModel => Content?.SymbolSelectorViewModel;
        public ISymbolTakeProfitViewModel TakeProfitViewModel => Content?.TakeProfitViewModel;
        public ISymbolStopLossViewModel StopLossViewModel => Content?.StopLossViewModel;
        public Common.Domain.TradeSide TradeSide
        {
            // Without content this reads as default(TradeSide), the enum's zero value.
            get => Content?.TradeSide ?? default;
            set
            {
                // A value set before content exists is not kept, so the content later starts from
                // its own value.
                if (Content != null)
                {
                    Content.TradeSide = value;
                }
            }
        }

        public string Comment
        {
            get => Content?.Comment;
            set
            {
                if (Content != null)
                {
                    Content.Comment = value;
                }
            }
        }

        public DailyChange.IDailyChangeValueSourceViewModel DailyChange => Content?.DailyChange;
        public Commands.INavigationCommand PlaceOrderCommand => Content?.PlaceOrderCommand;
        public Mobile.ViewModels.ValueSources.Threading.IThreadSafeValueSourceViewModel<string> PlaceOrderButtonDescriptionViewModel =>
            Content?.PlaceOrderButtonDescriptionViewModel;
        public ISizeWithExpectedMarginViewModel SizeWithExpectedMarginViewModel => Content?.SizeWithExpectedMarginViewModel;
        public Mobile.ViewModels.ValueSources.Threading.IThreadSafeValueSourceViewModel<string> ChangeHighLowDescriptionViewModel =>
            Content?.ChangeHighLowDescriptionViewModel;
        /// <summary>
        /// Selling reads as disabled until content exists.
        /// </summary>
        public bool IsSellEnabled => Content?.IsSellEnabled ?? false;
        public string CreateOrderButtonTitle => Content?.CreateOrderButtonTitle;

        public bool IsMarketOrder
        {
            // Reads as false, meaning not a market order, until content exists. A value set before
            // then is dropped.
            get => Content?.IsMarketOrder ?? false;
            set
            {
                if (Content != null)
                {
                    Content.IsMarketOrder = value;
                }
            }
        }

        public Mobile.ViewModels.ValueSources.Threading.IThreadSafeValueSourceViewModel<Common.Domain.Symbols.Quotes.Quote?> VwapBidViewModel => Content?.VwapBidViewModel;
        public Mobile.ViewModels.ValueSources.Threading.IThreadSafeValueSourceViewModel<Common.Domain.Symbols.Quotes.Quote?> VwapAskViewModel => Content?.VwapAskViewModel;

        /// <summary>
        /// Only the base can call this override. The first call resolves the lazy factory, and each
        /// call asks the factory for a new content instance.
        /// </summary>
        protected override IElronexNewDealTicketTabViewModel CreateContent() => _contentFactoryLazy.Value.Create();
    }
}
