/*
 * Full-screen, validated view model where the user turns an equity stop loss on or off and sets
 * its equity level. It also exposes a nullable maximum, a busy-aware apply command, and the
 * currency name and digits.
 */
using Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Commands.Async;
using Common.ViewModels.ValueSources;
using JetBrains.Annotations;

namespace  Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss
{
	public interface ISetEquityStopLossViewModel : IFullScreenViewModel, IViewModelWithValidation
	{
		/// <summary>
		/// The setter is annotated UsedImplicitly, which tells code analysis that it is reached
		/// without direct calls in code.
		/// </summary>
		bool IsStopLossActive { get; [UsedImplicitly] set; }

		decimal EquityLevel { get; set; }

		/// <summary>
		/// Nullable, so consumers must handle the case where no maximum is known.
		/// </summary>
		decimal? MaxEquityStopLoss { get; }

		IAsyncMobileRelayCommandWithBusy ApplyCommand { get; }

		IThreadSafeValueSourceViewModel<string> CurrencyNameViewModel { get; }

		IValueSourceViewModel<int> CurrencyDigitsViewModel { get; }
	}
}
