/*
 * Contract for one warning row: its text, an error flag, and a tooltip command together with a
 * flag for whether a tooltip is offered.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings
{
    using Base;
    using Mobile.ViewModels.Commands;

    public interface IWarningViewModel : IViewModel
    {
        #region Properties

        string Message { get; }

        bool HasTooltip { get; }

        bool IsError { get; }

        IMobileCommand ShowTooltipCommand { get; }

        #endregion
    }
}
