/*
 * Shows a pending order's entry price as a line on the chart and lets the user drag it to a new
 * price. The drag feeds a shared entry-price validatable source, and the price, trade side,
 * validity and color fields are recomputed from that source and from the order. On release, if the
 * new price is valid and different, the order is modified with all its other settings kept. Event
 * handlers subscribed in the constructor are removed in Dispose.
 */
using Core.Container.Attributes;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Common.Domain;
using Common.Domain.Equality;
using Common.Domain.Extensions;
using Common.Domain.Protection;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Orders;
using Common.Domain.Promises;
using Common.ViewModels.Orders.Factories;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
	[Export(InstanceKind.PerDependency, "Chart", typeof(IPendingOrderEntryPriceViewModel))]
	public class PendingOrderEntryPriceViewModel
		: ViewModel,
			IPendingOrderEntryPriceViewModel
	{
		private readonly IEntryPriceValidatableValueSource _entryPriceValidatableValueSource;
		private readonly ICalculatedField<bool> _isValidOrder;
		private readonly IOrder _order;
		private readonly ICalculatedField<ProtectionColor> _orderColorField;
		private readonly IOrderCommandFactory _orderCommandFactory;
		private readonly ICalculatedField<double> _price;
		private readonly ICalculatedField<TradeSide> _tradeSide;
		private readonly ITradingCommandService _tradingCommandService;

		public PendingOrderEntryPriceViewModel(
			IOrder order,
			IPanelContext panelContext,
			IEntryPriceValidatableValueSource entryPriceValidatableValueSource,
			IFactory<IOrder, IPanelContext, IPendingOrderDetailsViewModel> pendingOrderDetailsViewModelFactory,
			IOrderCommandFactory orderCommandFactory,
			ITradingCommandService tradingCommandService)
		{
			_order = order;
			PanelContext = panelContext;
			_entryPriceValidatableValueSource = entryPriceValidatableValueSource;
			_orderCommandFactory = orderCommandFactory;
			_tradingCommandService = tradingCommandService;
			_price = CalculatedFields.CreateCalculatedField(this, nameof(Price), GetEntryPrice);
			_tradeSide = CalculatedFields.CreateCalculatedField(this, nameof(TradeSide), () => _order.TradeSide);
			// _isValidOrder and _tradeSide must be created before _orderColorField, because
			// GetOrderColor runs at once below to supply its initial value and reads both.
			_isValidOrder = CalculatedFields.CreateCalculatedField(this, nameof(IsValidOrder),
				() => _entryPriceValidatableValueSource.IsValidValue);
			_orderColorField = CalculatedFields.CreateCalculatedField(this, nameof(OrderColor), GetOrderColor,
				GetOrderColor());
			PendingOrderDetails = pendingOrderDetailsViewModelFactory.Create(_order, panelContext);
			ColorsViewModel = PanelContext.ChartContext.ColorsViewModel;
			_order.Updated += OnOrderUpdated;
			_entryPriceValidatableValueSource.Invalidated += OnEntryPriceValidatableInvalidated;
			_entryPriceValidatableValueSource.IsValidValueChanged += OnEntryPriceValidatableIsValidValueChanged;
		}

		public double Price => _price.Value;

		public TradeSide TradeSide => _tradeSide.Value;

		public IPendingOrderDetailsViewModel PendingOrderDetails { get; }

		public IPanelContext PanelContext { get; }
		
		public IChartColorsForUIThreadViewModel ColorsViewModel { get; }

		public bool IsValidOrder => _isValidOrder.Value;

		public ProtectionColor OrderColor => _orderColorField.Value;

		/// <summary>
		/// Seeds the source with the price now shown, so the drag starts from that price.
		/// </summary>
		public void TouchDown()
		{
			_entryPriceValidatableValueSource.SetDirtyValue(_price.Value);
		}

		/// <summary>
		/// The source raises Invalidated, which refreshes _price, so Price follows the finger.
		/// </summary>
		public void Scroll(double price)
		{
			_entryPriceValidatableValueSource.SetDirtyValue(price);
		}

		public void CancelScroll()
		{
			ResetEntryPrice();
		}

		/// <summary>
		/// An invalid drop snaps the line back; a valid one sends a modify command, and the dirty
		/// value is cleared once that command completes.
		/// </summary>
		public void TouchUp()
		{
			if (!IsValidOrder)
			{
				ResetEntryPrice();
				return;
			}

			// The price is converted to a quote for the order's symbol before it is compared, so a
			// drag that rounds back to the current entry price sends nothing.
			var newEntryPrice = _price.Value.ToQuote(_order.SymbolModel);

			if (_order.EntryPrice == newEntryPrice.Value)
			{
				return;
			}

			// Stop loss and take profit are passed as pip distances, so they keep the same
			// distance from the new entry price.
			var stopLossProtection = GetStopLossProtection();
			var takeProfitProtection = TakeProfitProtection.FromRelativeTakeProfit(_order.TakeProfitInPips);

			var modifyOrderCommand = _orderCommandFactory.ModifyCommand(_order,	
					newEntryPrice,	
					_order.StopTriggerMethod,
					_order.SubmittedSize,
					_order.ExpireDate,
					stopLossProtection,
					takeProfitProtection,
					_order.SlippageInPips);

			// The completion handler is attached before the command runs, so the reset is not
			// missed if the command finishes at once.
			modifyOrderCommand.ToAsyncAction().OnCompleted(_ => ResetEntryPrice());

			_tradingCommandService.ExecuteCommandWithNotification(modifyOrderCommand);
		}

		/// <summary>
		/// Disabled takes priority. A valid order is colored by its trade side.
		/// </summary>
		private ProtectionColor GetOrderColor()
		{
			if (!IsValidOrder)
			{
				return ProtectionColor.Disabled;
			}

			return TradeSide.ToProtectionColor();
		}

		private void OnEntryPriceValidatableIsValidValueChanged()
		{
			_isValidOrder.Refresh();
			_orderColorField.Refresh();
		}

		private void OnEntryPriceValidatableInvalidated()
		{
			_price.Refresh();
		}

		/// <summary>
		/// A non-null dirty value is the price being dragged. With no drag it is null, and the
		/// order's own entry price is used.
		/// </summary>
		private double GetEntryPrice()
		{
			return _entryPriceValidatableValueSource.Value ?? (double) _order.EntryPrice;
		}

		/// <summary>
		/// Null clears the dirty value, so Price falls back to the order's entry price.
		/// </summary>
		private void ResetEntryPrice()
		{
			_entryPriceValidatableValueSource.SetDirtyValue(null);
		}

		/// <summary>
		/// Returns null when the order has no stop loss. Otherwise it rebuilds the stop loss from
		/// the absolute pip distance and its trigger, trailing and guaranteed flags.
		/// </summary>
		private RelativeStopLoss GetStopLossProtection()
		{
			if (!_order.StopLoss.HasValue)
			{
				return null;
			}

			return RelativeStopLoss.TryCreate(_order.StopLossInPips.ToAbsDecimal(),
				_order.StopLossTriggerMethod.GetValueOrDefault(),
				_order.IsStopLossTrailing,
				_order.IsGuaranteedStopLoss);
		}

		/// <summary>
		/// Validity comes only from the entry-price source, so it is left out here.
		/// </summary>
		private void OnOrderUpdated()
		{
			_tradeSide.Refresh();
			_price.Refresh();
			_orderColorField.Refresh();
		}

		/// <summary>
		/// Unsubscribes the three handlers added in the constructor and disposes the details view
		/// model it created.
		/// </summary>
		public void Dispose()
		{
			_order.Updated -= OnOrderUpdated;
			_entryPriceValidatableValueSource.Invalidated -= OnEntryPriceValidatableInvalidated;
			_entryPriceValidatableValueSource.IsValidValueChanged -= OnEntryPriceValidatableIsValidValueChanged;
			PendingOrderDetails.Dispose();
		}
	}
}
