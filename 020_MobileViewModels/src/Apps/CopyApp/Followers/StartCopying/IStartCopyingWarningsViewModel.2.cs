/*
 * Validated view model that lists warning view models in a UI-thread collection. It also exposes
 * the start copy rules that prevent copying, and a flag saying whether copying may start.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Validation;

namespace  Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
	public interface IStartCopyingWarningsViewModel : IViewModelWithValidation
	{
		IUIThreadCollection<IWarningViewModel> WarningViewModels { get; }
		IEnumerable<IStartCopyRule> CopyPreventingRules { get; }
		bool CanStartCopy { get; }
	}
}
