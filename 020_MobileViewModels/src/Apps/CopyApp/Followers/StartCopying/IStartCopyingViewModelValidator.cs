/*
 * Names the start-copying validator; all checking comes from the base contract.
 */
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    public interface IStartCopyingViewModelValidator : IAbstractValidator
    {
    }
}
