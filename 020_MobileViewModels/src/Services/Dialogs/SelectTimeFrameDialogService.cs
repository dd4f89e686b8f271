/*
 * Shows a single-choice dialog with the localized select-period title. It lists the supported time
 * frames by display name, with the given one preselected, and returns the dialog's pending result.
 */
using Common.Domain.TrendBars;
using Common.ViewModels.Timeframes;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Dialogs
{
    [Export(InstanceKind.Single, typeof(ISelectTimeFrameDialogService))]
    public class SelectTimeFrameDialogService : ISelectTimeFrameDialogService
    {
        private readonly IDialogService _dialogService;
        public SelectTimeFrameDialogService(IDialogService dialogService)
        {
            _dialogService = dialogService;
        }
        public Task<DialogResult<TimeFrame>> Show(TimeFrame preselectedTimeFrame, TimeFrame[] supportedTimeFrames)
        {
            return _dialogService.ShowSingleChoiceItemsDialogAsync(MobileStrings.SelectTimeFrameDialog_SelectPeriod, supportedTimeFrames, preselectedTimeFrame, tf => tf.ToDisplayName());
        }
    }
}
