/*
 * Full-screen, disposable view model for target details. It exposes title, symbol with target
 * price, user time, image, summary, details text, disclaimer and a trade view model.
 */
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Targets.Trade;
using System;

namespace Mobile.ViewModels.Chart.Targets.Details
{
	public interface ITargetDetailsViewModel : IFullScreenViewModel, IDisposable
	{
		string SymbolNameAndTargetPrice { get; }
		string UserDateTimeString { get; }
		string TargetTitle { get; }
		IImageViewModel ImageViewModel { get; }
		string Summary { get; }
		string Details { get; }
		ITargetTradeViewModel TradeViewModel { get; }
		string Disclaimer { get; }
	}
}
