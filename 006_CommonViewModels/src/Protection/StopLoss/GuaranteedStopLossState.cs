/*
 * The possible guaranteed stop loss states: None, Disabled or FullAccess.
 */
namespace Common.ViewModels.Protection.StopLoss
{
	public enum GuaranteedStopLossState
	{
		None,
		Disabled,
		FullAccess,
	}
}
