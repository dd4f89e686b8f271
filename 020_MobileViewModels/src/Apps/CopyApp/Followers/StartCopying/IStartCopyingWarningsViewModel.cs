/*
 * Contract for the start-copying warnings screen: the warning rows to display, whether copying may
 * start, and which rules block it, with validation support on top.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    using System.Collections.Generic;
    using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
    using Validation;
    using Warnings;
    using Collections;

    public interface IStartCopyingWarningsViewModel : IViewModelWithValidation
    {
        #region Properties

        IUIThreadCollection<IWarningViewModel> WarningViewModels { get; }

        bool CanStartCopy { get; }

        IEnumerable<IStartCopyRule> CopyPreventingRules { get; }

        #endregion
    }
}
