/*
 * Builds a tier row from volume and leverage strings that are already formatted.
 */
using JetBrains.Annotations;

namespace Common.ViewModels.SymbolInfo
{
	public interface ISymbolDynamicLeverageTierViewModelFactory
	{
		[NotNull]
		ISymbolDynamicLeverageTierViewModel Create([NotNull] string formattedVolume, [NotNull] string formattedLeverage);
	}
}
