/*
 * Tabbed strategy provider details page that initializes asynchronously, supports validation and
 * owns an action button. It exposes the start or restart button title and command, a settable
 * grayed background flag, and action menu items with their visibility flag.
 */
using System.Collections.Generic;
using Mobile.Domain.Async;
using Mobile.ViewModels.Controls.ActionMenu;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details
{
	public interface IStrategyProviderDetailsTabbedViewModel : ITabbedPageViewModel, IAsyncInitialization, IViewModelWithValidation, IActionButtonOwner
	{
		string StartOrRestartCopyingButtonTitle { get; }

		bool IsGrayedBackgroundVisible { get; set; }

		bool IsActionMenuVisible { get; }

		IMobileCommand StartOrRestartCopyingCommand { get; }

		IEnumerable<IActionMenuItemViewModel> ActionMenuItems { get; }
	}
}
