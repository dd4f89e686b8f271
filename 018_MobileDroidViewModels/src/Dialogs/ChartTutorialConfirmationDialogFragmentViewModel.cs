/*
 * Backs a three-choice dialog about the chart tutorial. Each command closes the dialog through the
 * navigation service and then completes a task supplied by the caller with the matching result.
 * Whoever awaits that task learns whether No thanks, Later or Start was chosen.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.ViewModels.Dialogs
{
    public sealed class ChartTutorialConfirmationDialogFragmentViewModel : TabOrScreenViewModel,
        IChartTutorialConfirmationDialogFragmentViewModel
    {
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Created and awaited by the caller; this view model only completes it.
        /// </summary>
        private readonly TaskCompletionSource<ChartTutorialConfirmationResult> _taskCompletionSource;

        public string AnalyticScreenId { get; } = "ChartTutorialConfirmationDialog";

        public ChartTutorialConfirmationDialogFragmentViewModel(
            TaskCompletionSource<ChartTutorialConfirmationResult> taskCompletionSource,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory)
        {
            _taskCompletionSource = taskCompletionSource;
            _navigationService = navigationService;

            NoThanksCommand = navigationCommandFactory.Create(() => OnClick(ChartTutorialConfirmationResult.NoThanks));
            LaterCommand = navigationCommandFactory.Create(() => OnClick(ChartTutorialConfirmationResult.Later));
            StartCommand = navigationCommandFactory.Create(() => OnClick(ChartTutorialConfirmationResult.Start));
        }

        public IMobileCommand NoThanksCommand { get; }
        public IMobileCommand LaterCommand { get; }
        public IMobileCommand StartCommand { get; }

        private void OnClick(ChartTutorialConfirmationResult result)
        {
            // Closing comes before SetResult, so code awaiting the task resumes only after the
            // close has been requested.
            _navigationService.Close(this);

            _taskCompletionSource.SetResult(result);
        }

        /// <summary>
        /// Releases the three commands built in the constructor and leaves the task source
        /// untouched.
        /// </summary>
        public void Dispose()
        {
            NoThanksCommand.Dispose();
            LaterCommand.Dispose();
            StartCommand.Dispose();
        }
    }
}
