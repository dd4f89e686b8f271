/*
 * Blotter item for a strategy that stopped; details are in EventInfo.
 */
namespace Mobile.Domain.Blotter.Events
{
	public interface ICopyStrategyStoppedBlotterItem : IBlotterItem
	{
		ICopyStrategyEventInfo EventInfo { get; }
	}
}
