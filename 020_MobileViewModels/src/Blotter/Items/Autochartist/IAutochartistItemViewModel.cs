/*
 * Blotter item with a title, an inner view model, a trade view model and a flag for whether the
 * symbol applies. It has commands to show details and settings, and a settable flag that says
 * whether it is in the visible area.
 */
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Blotter.Items.Autochartist.Trade;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Blotter.Items.Autochartist;

public interface IAutochartistItemViewModel : IBlotterItemViewModel
{
	string Title { get; }
	IAutochartistViewModel AutochartistViewModel { get; }
	IAutochartistTradeViewModel TradeViewModel { get; }
	bool IsSymbolApplicable { get; }
	IMobileCommand ShowDetailsCommand { get; }
	IMobileCommand ShowSettingsCommand { get; }
	bool IsInVisibleArea { get; set; }
}
