/*
 * Blotter item for a copy strategy: title, content view model, and a details text with its
 * navigation command.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Blotter.Items.Copy;

public interface ICopyStrategyItemViewModel : IBlotterItemViewModel
{
	string Title { get; }

	ICopyStrategyContentViewModel ContentViewModel { get; }
	string ShowDetailsText { get; }
	INavigationCommand ShowDetailsCommand { get; }
}
