/*
 * An immutable warning row. It offers a tooltip only when a command was passed in.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings
{
    using Base;
    using Mobile.ViewModels.Commands;

    public class WarningViewModel : ViewModel, IWarningViewModel
    {
        #region Constructors

        /// <summary>
        /// showTooltipCommand defaults to null, which makes HasTooltip false.
        /// </summary>
        public WarningViewModel(string message, bool isError, IMobileCommand showTooltipCommand = null)
        {
            Message = message;
            IsError = isError;
            ShowTooltipCommand = showTooltipCommand;
        }

        #endregion

        #region Properties

        public string Message { get; }

        public bool HasTooltip => ShowTooltipCommand != null;

        public bool IsError { get; }

        public IMobileCommand ShowTooltipCommand { get; }

        #endregion

        #region Methods

        /// <summary>
        /// The row owns its tooltip command and disposes it; a row without one does nothing here.
        /// </summary>
        public void Dispose() => ShowTooltipCommand?.Dispose();

        #endregion
    }
}
