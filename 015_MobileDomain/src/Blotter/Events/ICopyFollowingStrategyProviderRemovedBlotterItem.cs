/*
 * Blotter item for a followed strategy provider being removed, described by EventInfo.
 */
namespace Mobile.Domain.Blotter.Events
{
	public interface ICopyFollowingStrategyProviderRemovedBlotterItem : IBlotterItem
	{
		ICopyInvestmentEventInfo EventInfo { get; }
	}
}
