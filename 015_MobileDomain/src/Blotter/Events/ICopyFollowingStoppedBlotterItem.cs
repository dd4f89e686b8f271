/*
 * Blotter item for a following that stopped; details are in EventInfo.
 */
namespace Mobile.Domain.Blotter.Events
{
	public interface ICopyFollowingStoppedBlotterItem : IBlotterItem
	{
		ICopyInvestmentEventInfo EventInfo { get; }
	}
}
