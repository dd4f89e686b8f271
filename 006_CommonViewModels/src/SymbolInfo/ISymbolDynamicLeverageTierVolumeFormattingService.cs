/*
 * Formats the volumes of a whole sequence of leverage tiers and returns them as display strings.
 */
using System.Collections.Generic;
using Common.Domain.Symbols;
using JetBrains.Annotations;

namespace Common.ViewModels.SymbolInfo
{
	public interface ISymbolDynamicLeverageTierVolumeFormattingService
	{
		IEnumerable<string> GetFormattedVolumes([NotNull] IEnumerable<DynamicLeverageTier> dynamicLeverageTiers);
	}
}
