/*
 * Lists the kinds of position change: volume up, volume down, reversal, or stop-out.
 */
namespace Mobile.Domain.Blotter.Events.Trade
{
	public enum PositionModifiedType
	{
		VolumeIncreased,

		VolumeDecreased,

		Reversed,

		ByStopOut,
	}
}
