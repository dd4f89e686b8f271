/*
 * Decides whether a chart may take another indicator, and shows the warning dialog when it may
 * not. Two limits apply to the indicators held in the main-thread chart settings: a cap on the
 * total count and a lower cap on indicators that are not overlays. CanAddIndicator checks the
 * total first through CanAddOneMoreIndicator and then the non-overlay cap. ShowWarning builds its
 * text from the same two constants, so the message always quotes the limits the checks use.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.CrossDomain.Metadata;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Chart.Services
{
    [Export(InstanceKind.Single, typeof(IIndicatorLimitService))]
    public class IndicatorLimitService : IIndicatorLimitService
    {
        private const int MaxIndicatorCount = 15;
        private const int MaxNonOverlayIndicatorCount = 10;

        private readonly IMainThreadChartSettingsService _chartSettingsService;
        private readonly IDialogService _dialogService;

        public IndicatorLimitService(IMainThreadChartSettingsService chartSettingsService, IDialogService dialogService)
        {
            _chartSettingsService = chartSettingsService;
            _dialogService = dialogService;
        }

        public bool CanAddOneMoreIndicator()
        {
            return _chartSettingsService.Indicators.Count < MaxIndicatorCount;
        }

        public bool CanAddIndicator(IndicatorMetadata metadata)
        {
            // A full chart rejects every indicator, overlay or not, before any non-overlay
            // counting is done.
            if (!CanAddOneMoreIndicator())
            {
                return false;
            }

            var nonOverlayIndicatorCount = _chartSettingsService.Indicators
                .Count(i => !i.Metadata.IsOverlay);

            // Overlay indicators are exempt from the second cap. With 14 indicators of which 10
            // are non-overlay, an overlay can still be added but a non-overlay cannot.
            return metadata.IsOverlay || nonOverlayIndicatorCount < MaxNonOverlayIndicatorCount;
        }

        public async Task ShowWarning()
        {
            var message = string.Format(
                MobileStrings.Indicators_DueToMobileVersionPerformanceLimitationsYouCanOnlyUseUpTo__0__NonOverlayIndicatorsAndATotalOfUpTo__1__IndicatorsInOneChart,
                MaxNonOverlayIndicatorCount,
                MaxIndicatorCount)
                + System.Environment.NewLine + MobileStrings.Indicators_PleaseRemoveSomeIndicatorsBeforeAddingNewOnes;

            await _dialogService.ShowMessageBoxAsync(
                MobileStrings.Indicators_AddNewIndicator,
                message,
                MobileStrings.OK,
                PublicCancellationToken.None);
        }
    }
}
