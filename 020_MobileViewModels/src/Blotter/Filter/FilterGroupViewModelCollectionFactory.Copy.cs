using Mobile.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Blotter.Filter
{
	public partial class FilterGroupViewModelCollectionFactory
	{
		/// <summary>
		/// Copy events in two check boxes: the user's own strategies, with the commissions they
		/// earn, and the investments in other strategies, with the commissions paid for them.
		/// </summary>
		private ICheckBoxTreeGroupViewModel CreateCopyGroup(IMutableFilter filter)
		{
			return _groupFactory.Create(MobileStrings.Copy,
				_filterOptionFactory.CreateTypeOption(filter,
					MobileStrings.Strategies,
					BlotterItemType.CopyStrategyProviderCreated,
					BlotterItemType.CopyStrategyProviderChanged,
					BlotterItemType.CopyStrategyProviderStarted,
					BlotterItemType.CopyStrategyProviderStopped,
					BlotterItemType.CopyStrategyProviderRemoved,
					BlotterItemType.CopyReceivedCommissions),
				_filterOptionFactory.CreateTypeOption(filter,
					MobileStrings.Investments,
					BlotterItemType.CopyFollowingStarted,
					BlotterItemType.CopyFollowingStopped,
					BlotterItemType.CopyFollowingStrategyProviderResumed,
					BlotterItemType.CopyFollowingStrategyProviderStopped,
					BlotterItemType.CopyFollowingStrategyProviderRemoved,
					BlotterItemType.CopyPaidCommissions));
		}
	}
}
