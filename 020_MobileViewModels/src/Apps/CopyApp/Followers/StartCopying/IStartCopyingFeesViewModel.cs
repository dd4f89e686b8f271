/*
 * Exposes the minimum investment, performance fee, management fee and commission rate as
 * preformatted strings. It raises property changes and is disposable.
 */
using Mobile.Domain.Copy.StrategyProviders;
using Common.ViewModels.Threading;
using System;

namespace  Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
	public interface IStartCopyingFeesViewModel : IViewModelWithRaisePropertyChanged, IDisposable
	{
		string MinInvestmentString { get; }
		string PerformanceFeeString { get; }
		string ManagementFeeString { get; }
		string CommissionRateString { get; }
	}
}
