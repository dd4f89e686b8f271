/*
 * Formats an inverted price for a symbol from the original value and returns it as text.
 */
using Common.Domain.Symbols;
using JetBrains.Annotations;

namespace Common.ViewModels.SymbolInfo
{
	public interface IInvertedRateFormatService
	{
		[NotNull]
		string FormatInvertedPrice([NotNull] ISymbol symbolModel, decimal originalValue);
	}
}
