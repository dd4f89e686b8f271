/*
 * Lists the causes a position close can be attributed to: the user, a stop-out, or protection.
 */
namespace Mobile.Domain.Blotter.Events.Trade
{
	public enum PositionClosedType
	{
		ClosedByUser,
		ClosedByStopOut,
		ClosedByProtection,
	}
}
