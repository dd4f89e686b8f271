/*
 * Produces one volume label per tier and assumes the tiers arrive sorted by ascending volume. A
 * single tier gets the localized Any label.
 */
namespace Common.ViewModels.SymbolInfo
{
    using System.Collections.Generic;
    using System.Linq;
    using Common.Domain.Symbols;
    using Mobile.LocalizedStrings;

    public class SymbolDynamicLeverageTierVolumeFormattingService : ISymbolDynamicLeverageTierVolumeFormattingService
    {
        public IEnumerable<string> GetFormattedVolumes(IEnumerable<DynamicLeverageTier> dynamicLeverageTiers)
        {
            var volumeValues = dynamicLeverageTiers.Select(t => t.Volume.GetShortVolume()).ToArray();
            var formattedVolumes = new string[volumeValues.Length];

            if (volumeValues.Length == 1)
            {
                formattedVolumes[0] = MobileStrings.Any;
                return formattedVolumes;
            }

            // The last tier is labelled with the previous tier's volume, so short volumes a, b, c
            // give ≤ a, ≤ b, > b. Zero tiers would write to index -1 and throw.
            formattedVolumes[formattedVolumes.Length - 1] = $"> {volumeValues[volumeValues.Length - 2]}";
            for (var i = 0; i < (formattedVolumes.Length - 1); i++)
            {
                formattedVolumes[i] = $"≤ {volumeValues[i]}";
            }

            return formattedVolumes;
        }
    }
}
