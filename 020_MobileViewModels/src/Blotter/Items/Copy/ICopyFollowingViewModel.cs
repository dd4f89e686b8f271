/*
 * Blotter item for a followed copy investment: title, content view model, and a details text with
 * its command.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Blotter.Items.Copy;

public interface ICopyFollowingViewModel : IBlotterItemViewModel
{
	string Title { get; }

	ICopyInvestmentContentViewModel ContentViewModel { get; }
	string ShowDetailsText { get; }
	IMobileCommand ShowDetailsCommand { get; }
}
