/*
 * Blotter item for a strategy that was created; details are in EventInfo.
 */
namespace Mobile.Domain.Blotter.Events
{
	public interface ICopyStrategyCreatedBlotterItem : IBlotterItem
	{
		ICopyStrategyEventInfo EventInfo { get; }
	}
}
