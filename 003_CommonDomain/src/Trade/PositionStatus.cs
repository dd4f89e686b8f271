/*
 * Marks a position as open or closed.
 */
namespace Common.Domain.Trade
{
	public enum PositionStatus
	{
		Open,
		Closed
	}
}
