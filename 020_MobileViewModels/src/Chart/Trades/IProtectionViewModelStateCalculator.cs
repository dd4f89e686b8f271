/*
 * Maps selection, an optional protection price and permission to modify into a
 * ProtectionViewModelState.
 */
namespace Mobile.ViewModels.Chart.Trades
{
	public interface IProtectionViewModelStateCalculator
	{
		ProtectionViewModelState GetState(
			bool isSelected,
			double? protectionPrice,
			bool canModifyProtection);
	}
}
