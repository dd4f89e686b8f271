/*
 * Blotter item for a followed strategy provider resuming, described by EventInfo.
 */
namespace Mobile.Domain.Blotter.Events
{
	public interface ICopyFollowingStrategyProviderResumedBlotterItem : IBlotterItem
	{
		ICopyInvestmentEventInfo EventInfo { get; }
	}
}
