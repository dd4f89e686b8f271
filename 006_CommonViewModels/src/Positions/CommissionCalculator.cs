/*
 * Multiplies a value by the fixed integer given at construction; with multiplier 3,
 * Calculate(2.5m) returns 7.5m.
 */
namespace Common.ViewModels.Positions
{
	internal class CommissionCalculator : ICommissionCalculator
	{
		private readonly int _commissionMultiplier;

		public CommissionCalculator(int commissionMultiplier)
		{
			_commissionMultiplier = commissionMultiplier;
		}

		public decimal Calculate(decimal value)
		{
			return _commissionMultiplier * value;
		}
	}
}
