/*
 * Builds the pending-order button caption. It matches the market caption but adds the pending
 * order type's title as a second upper-cased part. The type is fixed at construction, so only
 * trade-side, symbol and size changes invalidate the value. Placeholders go in this order: side,
 * order type, size formatted for the symbol, and symbol name. Dispose removes the three context
 * handlers before the base disposal.
 */
using Common.Domain.Extensions;
using Common.Domain.Trade;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Common.ViewModels.Positions;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources
{
	[Export(InstanceKind.PerDependency, typeof(IPlaceOrderButtonDescriptionForPendingOrderValueSource))]
	public class PlaceOrderButtonDescriptionForPendingOrderValueSource : ValueSourcePerDependency<string>,
		IPlaceOrderButtonDescriptionForPendingOrderValueSource
	{
		private readonly PendingOrderType _pendingOrderType;
		private readonly IContext<Common.Domain.TradeSide> _tradeSideContext;
		private readonly ISymbolContext _symbolContext;
		private readonly ISizeContext _sizeContext;
		private readonly ISizeFormatter _sizeFormatter;

		public PlaceOrderButtonDescriptionForPendingOrderValueSource(PendingOrderType pendingOrderType,
			IContext<Common.Domain.TradeSide> tradeSideContext, ISymbolContext symbolContext, ISizeContext sizeContext,
			ISizeFormatter sizeFormatter)
		{
			_pendingOrderType = pendingOrderType;
			_tradeSideContext = tradeSideContext;
			_symbolContext = symbolContext;
			_sizeContext = sizeContext;
			_sizeFormatter = sizeFormatter;

			_tradeSideContext.ValueChanged += Invalidate;
			_symbolContext.ValueChanged += Invalidate;
			_sizeContext.ValueChanged += Invalidate;
		}

		/// <summary>
		/// As in the market variant, the symbol context must hold a symbol here, since its name is
		/// read directly.
		/// </summary>
		protected override string CalculateValue()
		{
			string sizeFormatted = _sizeFormatter.Format(_sizeContext.Value, _symbolContext.Value);

			return string.Format(MobileStrings
				._0_1_2_of_3_,
				_tradeSideContext.Value.ToLocalizedString().ToUpper(), _pendingOrderType.ToTitle().ToUpper(), sizeFormatted,
				_symbolContext.Value.Name);
		}

		public override void Dispose()
		{
			_tradeSideContext.ValueChanged -= Invalidate;
			_symbolContext.ValueChanged -= Invalidate;
			_sizeContext.ValueChanged -= Invalidate;
			base.Dispose();
		}
	}
}
