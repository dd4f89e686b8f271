/*
 * Blotter item for a strategy that was removed; details are in EventInfo.
 */
namespace Mobile.Domain.Blotter.Events
{
	public interface ICopyStrategyRemovedBlotterItem : IBlotterItem
	{
		ICopyStrategyEventInfo EventInfo { get; }
	}
}
