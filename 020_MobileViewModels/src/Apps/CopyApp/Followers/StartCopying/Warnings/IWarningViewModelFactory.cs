/*
 * Builds warning rows either from a start-copy rule kind plus an error flag, or as the fixed
 * positions-will-open notice.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings
{
    using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;

    public interface IWarningViewModelFactory
    {
        #region Methods

        IWarningViewModel Create(StartCopyRuleKind startCopyRuleKind, bool isError);

        IWarningViewModel CreatePositionsWillImmediatelyOpenWarningViewModel();

        #endregion
    }
}
