/*
 * Creates the validity value source for a position protection from the symbol context, the trade
 * side context, the protection and its protection price value source.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Common.Domain;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
	public interface IPositionProtectionIsValidValueSourceFactory
	{
		IProtectionIsValidValueSource Create(
			ISymbolContext symbolContext,
			IContext<TradeSide> tradeSideContext,
			IPositionProtection positionProtection,
			IProtectionPriceValueSource protectionPriceValueSource);
	}
}
