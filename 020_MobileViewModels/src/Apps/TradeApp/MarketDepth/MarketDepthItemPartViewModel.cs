/*
 * Holds the price, formatted volume and volume ratio for one part of a market depth row, as
 * change-notifying properties that only Update and Hide can set. Update fills all three from a
 * quote, a raw volume and a ratio, and Hide resets them to their defaults. Volume text comes from
 * the size formatter, and whether it shows units depends on the symbol's asset class trading mode.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.ViewModels.Formatting;
using Common.ViewModels.Services.AssetClass;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
	public class MarketDepthItemPartViewModel : ViewModel, IMarketDepthItemPartViewModel
	{
		private readonly AssetClassTradingMode _assetClassTradingMode;
		private readonly ISizeFormatter _sizeFormatter;
		private readonly ISymbol _symbol;
		private Quote? _price;
		private decimal? _ratioBetweenVolumeAndMaxVolume;

		private string _volume;

		public MarketDepthItemPartViewModel(ISymbol symbol, ISizeFormatter sizeFormatter, IAssetClassSettingsService assetClassSettingsService)
		{
			_symbol = symbol;
			_sizeFormatter = sizeFormatter;
			// The trading mode is read only once, here, and every later Update formats with it.
			_assetClassTradingMode = assetClassSettingsService.GetSettings(symbol.AssetClass).TradingMode;
		}

		public Quote? Price
		{
			get => _price;
			private set => SetProperty(ref _price, value);
		}

		public string Volume
		{
			get => _volume;
			private set => SetProperty(ref _volume, value);
		}

		public decimal? RatioBetweenVolumeAndMaxVolume
		{
			get => _ratioBetweenVolumeAndMaxVolume;
			private set => SetProperty(ref _ratioBetweenVolumeAndMaxVolume, value);
		}

		public void Update(Quote price, decimal volume, decimal ratio)
		{
			Price = price;
			Volume = GetFormattedVolume(volume);
			RatioBetweenVolumeAndMaxVolume = ratio;
		}

		public void Hide()
		{
			Price = default;
			Volume = default;
			RatioBetweenVolumeAndMaxVolume = default;
		}

		private string GetFormattedVolume(decimal volume)
		{
			return _sizeFormatter.Format(volume, _symbol,
				_assetClassTradingMode == AssetClassTradingMode.Units,
				unitsInTheEnd: true);
		}
	}
}
