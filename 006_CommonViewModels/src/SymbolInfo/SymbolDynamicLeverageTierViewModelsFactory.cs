/*
 * Turns a symbol's dynamic leverage tiers into display rows. Tiers are sorted by ascending volume,
 * and the volume formatter produces one label per sorted tier. Each label is paired by position
 * with that tier's formatted leverage, and the row factory then builds the view model.
 */
namespace Common.ViewModels.SymbolInfo
{
    using System.Collections.Generic;
    using System.Linq;
    using Common.Domain.Symbols;
    using Core.Container.Attributes;
    
    [Export(InstanceKind.Single, typeof(ISymbolDynamicLeverageTierViewModelsFactory))]
    public class SymbolDynamicLeverageTierViewModelsFactory : ISymbolDynamicLeverageTierViewModelsFactory
    {
        private readonly ISymbolDynamicLeverageTierVolumeFormattingService _volumeFormattingService;
        private readonly ISymbolDynamicLeverageTierLeverageFormattingService _leverageFormattingService;
        private readonly ISymbolDynamicLeverageTierViewModelFactory _tierViewModelFactory;

        public SymbolDynamicLeverageTierViewModelsFactory(ISymbolDynamicLeverageTierVolumeFormattingService volumeFormattingService, ISymbolDynamicLeverageTierLeverageFormattingService leverageFormattingService, ISymbolDynamicLeverageTierViewModelFactory tierViewModelFactory)
        {
            _volumeFormattingService = volumeFormattingService;
            _leverageFormattingService = leverageFormattingService;
            _tierViewModelFactory = tierViewModelFactory;
        }

        public ISymbolDynamicLeverageTierViewModel[] CreateTierViewModels(IEnumerable<DynamicLeverageTier> tiers)
        {
            // Empty input returns early because the volume formatter writes to the last index of
            // its result and cannot handle zero tiers.
            if (!tiers.Any())
            {
                return new ISymbolDynamicLeverageTierViewModel[0];
            }
            
            // Sorting is required because the formatter labels each tier against its neighbour.
            // With volumes A < B < C, the rows read ≤ A, ≤ B and > B, in that order.
            var orderedTiers = tiers.OrderBy(t => t.Volume).ToArray();
            var volumes = _volumeFormattingService.GetFormattedVolumes(orderedTiers.ToArray());
            // Zip pairs by position and relies on the formatter returning one label per tier in
            // the same order.
            return orderedTiers.Zip(volumes, (tier, formattedVolume) => new
                                                                        {
                                                                            tier.Leverage,
                                                                            FormattedVolume = formattedVolume
                                                                        })
                               .Select(pair => _tierViewModelFactory.Create(pair.FormattedVolume, _leverageFormattingService.Format(pair.Leverage)))
                               .ToArray();
        }
    }
}
