/*
 * Blotter item for a strategy that started; details are in EventInfo.
 */
namespace Mobile.Domain.Blotter.Events
{
	public interface ICopyStrategyStartedBlotterItem : IBlotterItem
	{
		ICopyStrategyEventInfo EventInfo { get; }
	}
}
