/*
 * Stands in for the stop pending order tab and creates the real tab through a lazily resolved
 * factory. Until the content exists, each forwarded member returns null, Buy or false, and
 * property writes are ignored. The base class takes the main thread dispatcher and decides when
 * the content is created.
 */
using System;
using Common.Domain;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.DailyChange;
using Mobile.ViewModels.SymbolSelector;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop
{
    [Export(InstanceKind.PerDependency, typeof(IAsyncWrapper<INewStopPendingOrderTabViewModel>))]
    public class NewStopPendingOrderTabWrapperViewModel : AsyncWrapperBase<INewStopPendingOrderTabViewModel>, INewStopPendingOrderTabViewModel
    {
        /// <summary>
        /// Lazy, so the factory itself is resolved only when the content is first created.
        /// </summary>
        private readonly Lazy<IFactory<INewStopPendingOrderTabViewModel>> _contentFactoryLazy;

        public NewStopPendingOrderTabWrapperViewModel(Lazy<IFactory<INewStopPendingOrderTabViewModel>> contentFactoryLazy,
            IMainThreadDispatcher mainThreadDispatcher) : base(mainThreadDispatcher)
        {
            _contentFactoryLazy = contentFactoryLazy;
        }

        /// <summary>
        /// Called by the base class. Each call asks the factory for a new tab instance.
        /// </summary>
        protected override INewStopPendingOrderTabViewModel CreateContent()
        {
            return _contentFactoryLazy.Value.Create();
        }

        public IMobileSymbolQuotesViewModel SymbolQuotesViewModel => Content?.SymbolQuotesViewModel;

        public ISymbolSelectorViewModel SymbolSelectorViewModel => Content?.SymbolSelectorViewModel;

        public ISymbolTakeProfitViewModel TakeProfitViewModel => Content?.TakeProfitViewModel;

        public ISymbolStopLossViewModel StopLossViewModel => Content?.StopLossViewModel;

        public TradeSide TradeSide
        {
            // Reports Buy while no content exists.
            get { return Content?.TradeSide ?? TradeSide.Buy; }
            set
            {
                // A trade side set before the content exists is dropped, not stored for later.
                if (Content != null)
                {
                    Content.TradeSide = value;
                }
            }
        }

        public string Comment
        {
            get { return Content?.Comment; }
            set
            {
                // Like TradeSide, a comment written before the content exists is lost.
                if (Content != null)
                {
                    Content.Comment = value;
                }
            }
        }

        public INavigationCommand PlaceOrderCommand => Content?.PlaceOrderCommand;

        public IThreadSafeValueSourceViewModel<string> PlaceOrderButtonDescriptionViewModel => Content?.PlaceOrderButtonDescriptionViewModel;

        public string CreateOrderButtonTitle => Content?.CreateOrderButtonTitle;

        public IDailyChangeValueSourceViewModel DailyChange => Content?.DailyChange;

        public ISizeWithExpectedMarginViewModel SizeWithExpectedMarginViewModel => Content?.SizeWithExpectedMarginViewModel;

        /// <summary>
        /// Selling is reported as unavailable until the content exists.
        /// </summary>
        public bool IsSellEnabled => Content?.IsSellEnabled ?? false;

        public IThreadSafeValueSourceViewModel<string> ChangeHighLowDescriptionViewModel => Content?.ChangeHighLowDescriptionViewModel;

        public IEntryPriceViewModel EntryPriceViewModel => Content?.EntryPriceViewModel;

        public IPendingOrderExpiryViewModel ExpiryViewModel => Content?.ExpiryViewModel;
    }
}
