/*
 * Builds the popup text for a pending order that has been partly filled, with the Partial state
 * fixed through the base constructor. The order and its symbol are kept from construction, and
 * caption and description are formatted again on every read. The order therefore needs an
 * execution price by the time either is read. The description shows both sizes: what was submitted
 * and what has executed so far.
 */
using Common.Domain.PopupNotifications;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Orders;
using Common.ViewModels.Formatting;
using Core.Container.Attributes;
using Mobile.LocalizedStrings.Symbols;

namespace Common.ViewModels.PopupNotification
{
    /// <summary>
    /// Exported under both the interface and the concrete class, so the container can supply it for
    /// either type. PerDependency gives a new instance for each request.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IPendingOrderPartiallyFilledNotification), typeof(PendingOrderPartiallyFilledPopupNotification))]
    public class PendingOrderPartiallyFilledPopupNotification : SingleStatePopupNotificationBase, IPendingOrderPartiallyFilledNotification
    {
        private readonly ISizeFormatter _sizeFormatter;
        private readonly IOrder _order;
        private readonly ISymbol _symbol;

        public PendingOrderPartiallyFilledPopupNotification(ISizeFormatter sizeFormatter, IPopupNotificationService popupNotificationService, IOrder order) 
            : base(popupNotificationService, PopupNotificationState.Partial)
        {
            _sizeFormatter = sizeFormatter;
            _order = order;
            _symbol = _order.SymbolModel;
        }

        public override string Description
        {
            get
            {
                var quote = new Quote(_symbol.DigitsInfo, _order.ExecutionPrice.Value);
                var executedSize = _sizeFormatter.Format(_order.ExecutedSize, _symbol);
                var submittedSize = _sizeFormatter.Format(_order.SubmittedSize, _symbol);
                // Argument 2 is the submitted size and argument 5 the executed size. Swapping them
                // would misreport how much of the order filled.
                return string.Format("Your {0} order #{1} for {2} of {3} at {4}, was partially filled for {5} at VWAP {6}."
                    , _order.TypeString.ToUpper(), _order.Id, submittedSize, SymbolNameTranslator.Translate(_symbol.Name), _order.EntryPrice, executedSize, quote);
            }
        }

        public override string Caption
        {
            get
            {
                var quote = new Quote(_symbol.DigitsInfo, _order.ExecutionPrice.Value);
                return string.Format("Order Partially Filled at {0}", quote);
            }
        }

    }
}
