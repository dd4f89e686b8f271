/*
 * Blotter item for a followed strategy provider stopping, described by EventInfo.
 */
namespace Mobile.Domain.Blotter.Events
{
	public interface ICopyFollowingStrategyProviderStoppedBlotterItem : IBlotterItem
	{
		ICopyInvestmentEventInfo EventInfo { get; }
	}
}
