/*
 * Blotter item for a follower who stopped copying. It has a title, a details command, both
 * environment types, Roi entries and an all-time Twroi rate. Its only amount is the total live
 * invested funds.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Blotter.Items.Copy;

public interface ICopyFollowerStoppedCopyingItemViewModel : IBlotterItemViewModel
{
	string Title { get; }
	INavigationCommand ShowDetailsCommand { get; }
	EnvironmentType EnvironmentType { get; }
	EnvironmentType FollowerEnvironmentType { get; }
	IReadOnlyList<Domain.Copy.Roi.Roi> Rois { get; }
	decimal AllTimeTwroiRate { get; }
	string InvestorNickname { get; }
	string TotalLiveInvestedFunds { get; }
}
