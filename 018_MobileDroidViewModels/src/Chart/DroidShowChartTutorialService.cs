/*
 * Shows the chart tutorial on Android by pushing the tutorial dialog's view model. Persistence,
 * dialogs, popup notifications and analytics are handled by the base class, which receives those
 * services from the constructor.
 */
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.PopupNotifications;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.ViewModels.Chart
{
    public sealed class DroidShowChartTutorialService : ShowChartTutorialServiceBase
    {
        private readonly INavigationService _navigationService;

        public DroidShowChartTutorialService(INavigationService navigationService,
            IChartTutorialPersistenceService chartTutorialPersistenceService, IDialogService dialogService,
            ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory, IAnalyticService analyticService)
            : base(chartTutorialPersistenceService, dialogService, singleStatePopupNotificationFactory, analyticService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// The cancellation token is not read. The method has no await, so the returned task is
        /// already complete once the push has been issued.
        /// </summary>
        public override async Task ShowTutorial(IPublicCancellationToken e)
        {
            _navigationService.Push(typeof(ChartTutorialDialogFragmentViewModel), null);
        }
    }
}
