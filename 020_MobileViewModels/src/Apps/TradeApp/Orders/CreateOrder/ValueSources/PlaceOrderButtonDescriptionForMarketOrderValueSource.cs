/*
 * Builds the market-order button caption from a localized template. The caption holds the trade
 * side in upper case, the size formatted for the symbol, and the symbol name. It is invalidated
 * whenever the trade-side, symbol or size context changes, so the next read recomputes it. Dispose
 * removes those three handlers before the base disposal.
 */
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Common.ViewModels.Positions;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources
{
	[Export(InstanceKind.PerDependency, typeof(IPlaceOrderButtonDescriptionForMarketOrderValueSource))]
	public class PlaceOrderButtonDescriptionForMarketOrderValueSource : ValueSourcePerDependency<string>, IPlaceOrderButtonDescriptionForMarketOrderValueSource
	{
		private readonly IContext<Common.Domain.TradeSide> _tradeSideContext;
		private readonly ISymbolContext _symbolContext;
		private readonly ISizeContext _sizeContext;
		private readonly ISizeFormatter _sizeFormatter;

		public PlaceOrderButtonDescriptionForMarketOrderValueSource(IContext<Common.Domain.TradeSide> tradeSideContext,
			ISymbolContext symbolContext, ISizeContext sizeContext, ISizeFormatter sizeFormatter)
		{
			_tradeSideContext = tradeSideContext;
			_symbolContext = symbolContext;
			_sizeContext = sizeContext;
			_sizeFormatter = sizeFormatter;

			_tradeSideContext.ValueChanged += Invalidate;
			_symbolContext.ValueChanged += Invalidate;
			_sizeContext.ValueChanged += Invalidate;
		}

		/// <summary>
		/// Reads the symbol's name without a null check, so the symbol context must hold a symbol
		/// whenever the value is computed.
		/// </summary>
		protected override string CalculateValue()
		{
			var sizeFormatted = _sizeFormatter.Format(_sizeContext.Value, _symbolContext.Value);

			return string.Format(MobileStrings._0_1_of_2_,
				_tradeSideContext.Value.ToLocalizedString().ToUpper(), sizeFormatted, _symbolContext.Value.Name);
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
