/*
 * Supplies titles for the minimum and maximum quantity, volume and size rows. It also holds flags
 * for showing commission, maximum size and lot size, and for using stakes.
 */
namespace Common.ViewModels.SymbolInfo.Providers.Size
{
	public interface ISymbolSizePropertiesConfiguration
	{
		string MinimumTradeQuantityTitle { get; }

		string MaximumTradeQuantityTitle { get; }

		string MinimumTradeVolumeTitle { get; }

		string MaximumTradeVolumeTitle { get; }

		string MinimumTradeSizeTitle { get; }

		string MaximumTradeSizeTitle { get; }

		bool IsCommissionVisible { get; }

		bool IsMaximumSizeVisible { get; }

		bool IsLotSizeVisible { get; }

		bool UseStakes { get; }
	}
}
