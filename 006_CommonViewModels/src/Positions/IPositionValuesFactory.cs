/*
 * Builds live value sources that give a position's distance to its stop loss and to its take
 * profit, each as a nullable decimal.
 */
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;
using JetBrains.Annotations;

namespace Common.ViewModels.Positions
{
	public interface IPositionValuesFactory
	{
		[NotNull]
		IValueSourcePerDependency<decimal?> CreateStopLossDistanceValue([NotNull] IPosition position);

		[NotNull]
		IValueSourcePerDependency<decimal?> CreateTakeProfitDistanceValue([NotNull] IPosition position);
	}
}
