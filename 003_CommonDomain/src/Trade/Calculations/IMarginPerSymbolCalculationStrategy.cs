/*
 * Declares how a symbol's sell and buy margins combine into one figure.
 */
namespace Common.Domain.Trade.Calculations
{
	public interface IMarginPerSymbolCalculationStrategy
	{
		decimal Calculate(decimal sellMargin, decimal buyMargin);
	}
}
