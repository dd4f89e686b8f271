/*
 * Content of a copy investment card: environment type, copy trading account, all-time Twroi rate,
 * Roi entries, current investment and strategy provider name. It raises property changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Common.Domain.Account;
using Mobile.Domain.Copy.Roi;

namespace Mobile.ViewModels.Blotter.Items.Copy;

public interface ICopyInvestmentContentViewModel : INotifyPropertyChanged
{
	EnvironmentType EnvironmentType { get; }
	string CopyTradingAccount { get; }
	decimal AllTimeTwroiRate { get; }
	IReadOnlyList<Domain.Copy.Roi.Roi> Rois { get; }
	string CurrentInvestment { get; }
	string StrategyProviderName { get; }
}
