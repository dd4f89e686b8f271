/*
 * Supplies titles for the long, short and three-day swap rows, plus the pips label.
 */
namespace Common.ViewModels.SymbolInfo.Providers.Swap
{
	public interface ISwapPropertiesConfiguration
	{
		string SwapLongTitle { get; }

		string SwapShortTitle { get; }

		string ThreeDaysSwapsTitle { get; }

		string PipsString { get; }
	}
}
