using Mobile.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Blotter.Filter
{
	public partial class FilterGroupViewModelCollectionFactory
	{
		/// <summary>
		/// The user's own strategies, with the commissions they earn. The blotter filter analytic
		/// event reads the filter through the same set.
		/// </summary>
		internal static readonly BlotterItemType[] CopyStrategyItemTypes =
		{
			BlotterItemType.CopyStrategyProviderCreated,
			BlotterItemType.CopyStrategyProviderChanged,
			BlotterItemType.CopyStrategyProviderStarted,
			BlotterItemType.CopyStrategyProviderStopped,
			BlotterItemType.CopyStrategyProviderRemoved,
			BlotterItemType.CopyReceivedCommissions
		};

		/// <summary>
		/// The investments in other strategies, with the commissions paid for them.
		/// </summary>
		internal static readonly BlotterItemType[] CopyInvestmentItemTypes =
		{
			BlotterItemType.CopyFollowingStarted,
			BlotterItemType.CopyFollowingStopped,
			BlotterItemType.CopyFollowingStrategyProviderResumed,
			BlotterItemType.CopyFollowingStrategyProviderStopped,
			BlotterItemType.CopyFollowingStrategyProviderRemoved,
			BlotterItemType.CopyPaidCommissions
		};

		/// <summary>
		/// Copy events in two check boxes: strategies and investments.
		/// </summary>
		private ICheckBoxTreeGroupViewModel CreateCopyGroup(IMutableFilter filter)
		{
			return _groupFactory.Create(MobileStrings.Copy,
				_filterOptionFactory.CreateTypeOption(filter, MobileStrings.Strategies, CopyStrategyItemTypes),
				_filterOptionFactory.CreateTypeOption(filter, MobileStrings.Investments, CopyInvestmentItemTypes));
		}
	}
}
