/*
 * Validated editor for a protection in pips, with an enabled flag, a settable value with a
 * default, nullable minimum and maximum, and thread-safe digits info.
 */
using Common.Domain;
using MvvmCross.Core.ViewModels;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.Base
{
	public interface IProtectionViewModel : IViewModelWithValidation
	{
		bool IsEnabled { get; set; }
		decimal PipsValue { get; set; }
		decimal? MaxPipsValue { get; }
		decimal? MinPipsValue { get; }
		decimal PipsDefaultValue { get; }
		IThreadSafeValueSourceViewModel<DigitsInfo> DigitsInfoViewModel { get; }
	}
}
