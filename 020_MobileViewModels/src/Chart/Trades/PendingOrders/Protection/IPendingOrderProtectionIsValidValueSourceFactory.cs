/*
 * Creates the validity value source for a pending order protection. Unlike
 * IPositionProtectionIsValidValueSourceFactory, it also takes a disposable entry price context,
 * alongside the symbol context, trade side context, protection and protection price value source.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Common.Domain;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection
{
	public interface IPendingOrderProtectionIsValidValueSourceFactory
	{
		IProtectionIsValidValueSource Create(
			ISymbolContext symbolContext,
			IContext<TradeSide> tradeSideContext,
			IEntryPriceContextDisposable entryPriceContextDisposable,
			IPendingOrderProtection pendingOrderProtection,
			IProtectionPriceValueSource protectionPriceValueSource);
	}
}
