/*
 * Read-only display details of a strategy provider: names, all-time TWROI, fees, USD commission,
 * deposit currency and minimum investment with its currency. It also has live, free and deleted
 * flags and leverage. Both fee percentages and the leverage are nullable, so the view must handle
 * them being missing.
 */
using Common.ViewModels.Threading;
using System;

namespace  Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
	public interface IStrategyProviderMainDetailsViewModel : IViewModelWithRaisePropertyChanged, IDisposable
	{
		bool IsLive { get; }

		string StrategyProviderName { get; }
		string UserNickname { get; }

		decimal ProviderAllTimeTwroi { get; }

		decimal? ManagementFeeInPercent { get; }
		string CommissionRateInUsdFormatted { get; }
		decimal? PerformanceFeeInPercent { get; }
		string DepositCurrency { get; }

		string MinInvestment { get; }
		string MinInvestmentCurrency { get; }

		bool IsFree { get; }
		bool IsDeleted { get; }

		decimal? Leverage { get; }
	}
}
