/*
 * Blotter item for a strategy that changed; details are in EventInfo.
 */
namespace Mobile.Domain.Blotter.Events
{
	public interface ICopyStrategyChangedBlotterItem : IBlotterItem
	{
		ICopyStrategyEventInfo EventInfo { get; }
	}
}
