/*
 * Shows confirmation dialogs by pushing a dialog view model onto the navigation stack and awaiting
 * a task completion source that the view model completes with the user's answer. All three methods
 * follow this pattern; they differ only in the view model (modeless, modal or chart tutorial) and
 * the result type. The awaited task ends with the view model's result, or with cancellation when
 * the token fires.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.Droid.ViewModels.Dialogs;

namespace Mobile.Droid.Infrastructure.Dialogs
{
	public sealed class DialogFragmentService : IDialogFragmentService
	{
		private readonly INavigationCommandFactory _navigationCommandFactory;
		private readonly INavigationService _navigationService;

		public DialogFragmentService(INavigationService navigationService, INavigationCommandFactory navigationCommandFactory)
		{
			_navigationService = navigationService;
			_navigationCommandFactory = navigationCommandFactory;
		}

		public async Task<DialogButton> ShowConfirmationFragmentAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken publicCancellationToken)
		{
			// Cancelling the token completes the returned task as cancelled but does not close
			// the dialog.
			var taskCompletionSourceResult = new TaskCompletionSource<DialogButton>(publicCancellationToken.SystemThreadingToken);

			var viewModel = new ModelessConfirmationDialogFragmentViewModel(taskCompletionSourceResult, title, content, okButton, cancelButton, _navigationService);
			// The view model owns completing the source; if it never does and the token is not
			// cancelled, the returned task never finishes.
			_navigationService.Push(viewModel);

			return await taskCompletionSourceResult.Task.WaitAsync(publicCancellationToken.SystemThreadingToken);
		}

		public async Task<DialogButton> ShowModalConfirmationFragmentAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken publicCancellationToken)
		{
			// The token binds to the TaskCompletionSource constructor's object state parameter, so
			// it is kept only as AsyncState; cancelling the await comes from WaitAsync below.
			var taskCompletionSourceResult = new TaskCompletionSource<DialogButton>(publicCancellationToken.SystemThreadingToken);

			var viewModel = new ModalConfirmationDialogFragmentViewModel(taskCompletionSourceResult, title, content, okButton, cancelButton, _navigationService);
			_navigationService.Push(viewModel);

			// Cancellation leaves the modal dialog on screen, the same as with the modeless one.
			return await taskCompletionSourceResult.Task.WaitAsync(publicCancellationToken.SystemThreadingToken);
		}

		public async Task<ChartTutorialConfirmationResult> ShowChartTutorialConfirmation(IPublicCancellationToken publicCancellationToken)
		{
			var taskCompletionSourceResult =
				new TaskCompletionSource<ChartTutorialConfirmationResult>(publicCancellationToken.SystemThreadingToken);
			var viewModel = new ChartTutorialConfirmationDialogFragmentViewModel(
				taskCompletionSourceResult,
				_navigationService,
				_navigationCommandFactory);
			_navigationService.Push(viewModel);

			return await taskCompletionSourceResult.Task.WaitAsync(publicCancellationToken.SystemThreadingToken);
		}
	}
}
