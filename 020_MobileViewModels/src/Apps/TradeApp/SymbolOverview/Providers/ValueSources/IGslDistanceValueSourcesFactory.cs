/*
 * Builds per-dependency value sources for a symbol's Gsl distance. Two of them are formatted
 * strings, one in pips and one in percents. The third is a raw nullable decimal, so it can hold no
 * value.
 */
using Common.Domain.Symbols;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources;

public interface IGslDistanceValueSourcesFactory
{
	IValueSourcePerDependency<string> CreateFormattedGslDistanceInPips(ISymbol symbolModel);

	IValueSourcePerDependency<string> CreateFormattedGslDistanceInPercents(ISymbol symbolModel);

	IValueSourcePerDependency<decimal?> CreateCurrentGslDistanceValueSource(ISymbol symbolModel);
}
