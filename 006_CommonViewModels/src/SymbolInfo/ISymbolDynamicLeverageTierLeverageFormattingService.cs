/*
 * Turns the decimal leverage of a dynamic leverage tier into display text.
 */
namespace Common.ViewModels.SymbolInfo
{
	public interface ISymbolDynamicLeverageTierLeverageFormattingService
	{
		string Format(decimal leverage);
	}
}
