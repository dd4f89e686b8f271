/*
 * Content of a copy strategy card: environment type, account, all-time Twroi rate and minimum
 * investment. Management and performance fees are nullable percents, the volume fee is text, and
 * Roi entries follow.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Common.Domain.Account;
using Mobile.Domain.Copy.Roi;

namespace Mobile.ViewModels.Blotter.Items.Copy;

public interface ICopyStrategyContentViewModel : INotifyPropertyChanged
{
	EnvironmentType EnvironmentType { get; }
	string Account { get; }
	decimal AllTimeTwroiRate { get; }
	string MinInvestment { get; }
	decimal? ManagementFeeInPercent { get; }
	decimal? PerformanceFeeInPercent { get; }
	string VolumeFee { get; }
	IReadOnlyList<Domain.Copy.Roi.Roi> Rois { get; }
}
