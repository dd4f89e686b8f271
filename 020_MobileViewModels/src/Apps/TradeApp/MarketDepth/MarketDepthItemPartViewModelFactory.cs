/*
 * Creates market depth item part view models, handing each one this factory's size formatter and
 * asset class settings service along with the symbol.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Common.ViewModels.Formatting;
using Common.ViewModels.Services.AssetClass;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
	/// <summary>
	/// Registered once per lifetime scope under the factory interface.
	/// </summary>
	[Export(InstanceKind.PerLifetimeScope, typeof(IMarketDepthItemPartViewModelFactory))]
	public class MarketDepthItemPartViewModelFactory : IMarketDepthItemPartViewModelFactory
	{
		private readonly IAssetClassSettingsService _assetClassSettingsService;
		private readonly ISizeFormatter _sizeFormatter;

		public MarketDepthItemPartViewModelFactory(IAssetClassSettingsService assetClassSettingsService, ISizeFormatter sizeFormatter)
		{
			_assetClassSettingsService = assetClassSettingsService;
			_sizeFormatter = sizeFormatter;
		}

		public IMarketDepthItemPartViewModel Create(ISymbol symbol, MarketDepthQuoteType quoteType)
		{
			return new MarketDepthItemPartViewModel(symbol, _sizeFormatter, _assetClassSettingsService);
		}
	}
}
