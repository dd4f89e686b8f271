/*
 * Blotter item for a follower adding funds. It has a title, a details command, and the environment
 * types of the item and of the follower. It also carries Roi entries, an all-time Twroi rate, the
 * investor nickname, the added amount and the total live invested funds as text.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Blotter.Items.Copy;

public interface ICopyFollowerAddedFundsItemViewModel : IBlotterItemViewModel
{
	string Title { get; }
	INavigationCommand ShowDetailsCommand { get; }
	EnvironmentType EnvironmentType { get; }
	EnvironmentType FollowerEnvironmentType { get; }
	IReadOnlyList<Domain.Copy.Roi.Roi> Rois { get; }
	decimal AllTimeTwroiRate { get; }
	string InvestorNickname { get; }
	string AdditionalInvestment { get; }
	string TotalLiveInvestedFunds { get; }
}
