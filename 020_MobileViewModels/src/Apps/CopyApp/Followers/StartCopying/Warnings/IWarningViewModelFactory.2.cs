/*
 * Creates warning view models from a start copy rule kind and an error flag, plus a dedicated
 * positions-will-open warning. Both methods are annotated NotNull.
 */
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings
{
	public interface IWarningViewModelFactory
	{
		[NotNull]
		IWarningViewModel Create(StartCopyRuleKind startCopyRuleKind, bool isError);

		[NotNull]
		IWarningViewModel CreatePositionsWillImmediatelyOpenWarningViewModel();
	}
}
