/*
 * Builds the popup text shown when a pending order is filled, with the Success state fixed through
 * the base constructor. The constructor only stores the order, the size formatter and the order's
 * symbol. Caption and description are rebuilt from the order each time they are read, so they show
 * the order's values at that moment. Both read ExecutionPrice.Value, so the order needs an
 * execution price before either property is read.
 */
using Common.Domain.PopupNotifications;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Orders;
using Common.ViewModels.Formatting;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.LocalizedStrings.Symbols;

namespace Common.ViewModels.PopupNotification
{
    /// <summary>
    /// PerDependency so each filled order gets its own notification bound to that
    /// order.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IPendingOrderFilledNotification))]
    public class PendingOrderFilledPopupNotification : SingleStatePopupNotificationBase, IPendingOrderFilledNotification
    {
        private readonly IOrder _order;
        private readonly ISizeFormatter _sizeFormatter;
        private readonly Domain.Symbols.ISymbol _symbol;

        public PendingOrderFilledPopupNotification(
            IPopupNotificationService popupNotificationService, 
            IOrder order, 
            ISizeFormatter sizeFormatter) 
            : base(popupNotificationService, PopupNotificationState.Success)
        {
            _order = order;
            _sizeFormatter = sizeFormatter;
            _symbol = _order.SymbolModel;
        }

        public override string Description
        {
            get
            {
                // The execution price is wrapped in a Quote with the symbol's digit info for
                // display. EntryPrice, further down, goes into the format string as it is.
                var quote = new Quote(_symbol.DigitsInfo, _order.ExecutionPrice.Value);
                var volume = _sizeFormatter.Format(_order.ExecutedSize, _symbol);
                return string.Format(MobileStrings.Trading_Your_0_OrderWithID_1_For_2_of_3_at_4_WasSuccessfullyFilledAtVWAP_5
                    , _order.TypeString.ToUpper(), _order.Id, volume, SymbolNameTranslator.Translate(_symbol.Name), _order.EntryPrice, quote);
            }
        }

        public override string Caption
        {
            get
            {
                var quote = new Quote(_symbol.DigitsInfo, _order.ExecutionPrice.Value);
                return string.Format(MobileStrings.Trading_OrderFilledAt_0, quote);
            }
        }
    }
}
