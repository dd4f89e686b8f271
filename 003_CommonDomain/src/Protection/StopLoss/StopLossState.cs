/*
 * Stop-loss availability, None, Disabled or FullAccess, valued 0 to 2.
 */
namespace Common.Domain.Protection.StopLoss
{
	public enum StopLossState
	{
		None,
		Disabled,
		FullAccess
	}
}
