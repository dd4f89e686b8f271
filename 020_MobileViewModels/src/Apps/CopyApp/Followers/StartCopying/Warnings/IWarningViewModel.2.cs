/*
 * One warning row, made of its message text and flags for whether it has a tooltip and whether it
 * is an error. A command shows the tooltip.
 */
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using JetBrains.Annotations;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings
{
	public interface IWarningViewModel : IViewModelWithRaisePropertyChanged
	{
		string Message { get; }
		bool HasTooltip { get; }
		bool IsError { get; }
		IMobileCommand ShowTooltipCommand { get; }
	}
}
