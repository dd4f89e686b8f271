/*
 * Registered as one shared instance, this factory returns a new CommissionCalculator holding each
 * multiplier passed to Create.
 */
using Core.Container.Attributes;

namespace Common.ViewModels.Positions
{
	[Export(InstanceKind.Single, typeof(ICommissionCalculatorFactory))]
	public class CommissionCalculatorFactory : ICommissionCalculatorFactory
	{
		public ICommissionCalculator Create(int commissionMultiplier)
		{
			return new CommissionCalculator(commissionMultiplier);
		}
	}
}
