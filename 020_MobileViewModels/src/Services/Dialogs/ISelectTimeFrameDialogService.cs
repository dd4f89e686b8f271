/*
 * Lets the user pick a time frame from a non-null list of supported ones, starting from a
 * preselected one.
 */
using System.Threading.Tasks;
using Common.Domain.TrendBars;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services.Dialogs
{
    public interface ISelectTimeFrameDialogService
    {
        Task<DialogResult<TimeFrame>> Show(TimeFrame preselectedTimeFrame, [NotNull] TimeFrame[] supportedTimeFrames);
    }
}
