/*
 * Creates a commission calculator configured with an integer commission multiplier.
 */
using JetBrains.Annotations;

namespace Common.ViewModels.Positions
{
	public interface ICommissionCalculatorFactory
	{
		[NotNull]
		ICommissionCalculator Create(int commissionMultiplier);
	}
}
