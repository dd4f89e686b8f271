using Mobile.Domain.Copy.StrategyProviders;
using Common.ViewModels.Threading;

namespace  Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
	/// <summary>
	/// Fee lines shown before copying starts, as preformatted text.
	/// </summary>
	public interface IStartCopyingFeesViewModel : IViewModelWithRaisePropertyChanged
	{
		string MinInvestmentString { get; }
		string PerformanceFeeString { get; }
		string ManagementFeeString { get; }
		string CommissionRateString { get; }
	}
}
