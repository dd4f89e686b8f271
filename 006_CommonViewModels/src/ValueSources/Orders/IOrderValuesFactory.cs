/*
 * Creates value sources for an order. One is a nullable current distance computed from the
 * account, symbol, order side, price and optional trigger method. The other is a string duration
 * for an expiration time.
 */
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Symbols;
using Common.Domain.Trading.Protection;
using Common.Domain.ValueSources;
using JetBrains.Annotations;

namespace Common.ViewModels.ValueSources.Orders
{
	public interface IOrderValuesFactory
	{
		[NotNull]
		IValueSourcePerDependency<decimal?> CreateCurrentDistanceValue(
			ITradingAccountInfo trader,
			ISymbol symbol,
			TradeSide orderTradeSide,
			decimal price,
			OrderTriggerMethod? stopTriggerMethod);

		[NotNull]
		IValueSourcePerDependency<string> CreateDurationValue([NotNull] System.DateTime expirationDateTime);
	}
}
