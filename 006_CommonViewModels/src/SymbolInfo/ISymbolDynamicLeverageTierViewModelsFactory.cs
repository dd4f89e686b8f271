/*
 * Turns a sequence of dynamic leverage tiers into an array of tier row view models.
 */
using System.Collections.Generic;
using Common.Domain.Symbols;
using JetBrains.Annotations;

namespace Common.ViewModels.SymbolInfo
{
	public interface ISymbolDynamicLeverageTierViewModelsFactory
	{
		[NotNull]
		ISymbolDynamicLeverageTierViewModel[] CreateTierViewModels([NotNull] IEnumerable<DynamicLeverageTier> tiers);
	}
}
