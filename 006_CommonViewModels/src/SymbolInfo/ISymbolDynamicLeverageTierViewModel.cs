/*
 * One leverage tier row, holding leverage and volume strings that are already formatted.
 */
using JetBrains.Annotations;

namespace Common.ViewModels.SymbolInfo
{
	public interface ISymbolDynamicLeverageTierViewModel
	{
		[NotNull]
		string Leverage { get; }
		[NotNull]
		string Volume { get; }
	}
}
