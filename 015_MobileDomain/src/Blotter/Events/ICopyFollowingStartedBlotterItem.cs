/*
 * Blotter item for a following that started; details are in EventInfo.
 */
namespace Mobile.Domain.Blotter.Events
{
	public interface ICopyFollowingStartedBlotterItem : IBlotterItem
	{
		ICopyInvestmentEventInfo EventInfo { get; }
	}
}
