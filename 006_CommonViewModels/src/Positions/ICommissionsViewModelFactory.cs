/*
 * Creates a commissions view model using the given integer commission multiplier.
 */
namespace Common.ViewModels.Positions
{
	public interface ICommissionsViewModelFactory
	{
		ICommissionsViewModel Create(int commissionMultiplier);
	}
}
