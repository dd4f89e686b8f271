/*
 * Builds an error popup for a pending order that could not be filled because short trading is not
 * allowed. The order and its symbol are stored at construction. Both texts are formatted again on
 * each read through the two private helpers, so they reflect the order as it is then.
 */
using Common.Domain;
using Common.Domain.PopupNotifications;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Orders;
using Common.ViewModels.Formatting;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.LocalizedStrings.Symbols;

namespace Common.ViewModels.PopupNotification
{
    [Export(InstanceKind.PerDependency, typeof(IPendingOrderShortTradingNotAllowedNotification))]
    public class PendingOrderShortTradingNotAllowedPopupNotification : SingleStatePopupNotificationBase, IPendingOrderShortTradingNotAllowedNotification
    {
        private readonly IOrder _order;
        private readonly ISizeFormatter _sizeFormatter;
        private readonly ISymbol _symbol;

        public PendingOrderShortTradingNotAllowedPopupNotification(
            IOrder order, 
            IPopupNotificationService popupNotificationService,
            ISizeFormatter sizeFormatter) 
            : base(popupNotificationService, PopupNotificationState.Error)
        {
            _order = order;
            _sizeFormatter = sizeFormatter;
            _symbol = _order.SymbolModel;
        }

        public override string Caption => GetCaption();

        public override string Description => GetDescription();

        string GetCaption()
        {
            // Uses EntryPrice rather than an execution price, since the order did not fill. The
            // Quote applies the symbol's digit info to it.
            var quote = new Quote(_symbol.DigitsInfo, _order.EntryPrice);
            return string.Format(MobileStrings.PendingOrderShortTradingNotAllowed_OrderNotFilledAt_0, quote);
        }

        string GetDescription()
        {
            // Fills in the trade side text, the submitted size formatted for the symbol, and the
            // translated symbol name.
            return string.Format(MobileStrings.PendingOrderShortTradingNotAllowed_YourOrderTo_0_1_of_2_HasFailed
                , _order.TradeSide.GetString()
                , _sizeFormatter.Format(_order.SubmittedSize, _symbol)
                , SymbolNameTranslator.Translate(_symbol.Name));
        }
    }
}
