/*
 * Validated editor for a market range value with minimum and maximum bounds, an enabled flag and
 * thread-safe digits info.
 */
using Common.Domain;
using Mobile.ViewModels.Validation;
using MvvmCross.Core.ViewModels;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.Base.MarketRange
{
	public interface IMarketRangeViewModel : IViewModelWithValidation
	{
		decimal Value { get; set; }
		decimal MaxValue { get; }
		decimal MinValue { get; }
		bool IsEnabled { get;  set; }
		IThreadSafeValueSourceViewModel<DigitsInfo> DigitsInfoViewModel { get; }
	}
}
