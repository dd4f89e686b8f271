/*
 * Turns a sequence of leverage tiers into volume range labels, one per tier, using the short
 * volume format. A single tier gets the localized "any" string. With more tiers, the labels run
 * from zero to the first volume, then between consecutive volumes, and end with an open "greater
 * than" label.
 */
using Common.Domain.Symbols;
using Common.ViewModels;
using Common.ViewModels.SymbolInfo;
using Mobile.LocalizedStrings;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Elronex
{
    public class ElronexSymbolDynamicLeverageTierVolumeFormattingService : ISymbolDynamicLeverageTierVolumeFormattingService
    {
        public IEnumerable<string> GetFormattedVolumes(IEnumerable<DynamicLeverageTier> dynamicLeverageTiers)
        {
            var volumeStrings = dynamicLeverageTiers
                .Select(t => SizeFormatHelper.GetShortVolume(t.Volume))
                .ToArray();

            var tierCount = volumeStrings.Length;

            var descriptions = new string[tierCount];

            if (tierCount == 1)
            {
                descriptions[0] = MobileStrings.Any;
                return descriptions;
            }

            // Example with short volumes A, B and C: the labels are "0 - A", "A - B" and "> B", so
            // the last tier's own volume is never shown.
            descriptions[0] = $"0 - {volumeStrings[0]}";

            for (var i = 1; i < tierCount - 1; i++)
            {
                descriptions[i] = $"{volumeStrings[i - 1]} - {volumeStrings[i]}";
            }

            descriptions[tierCount - 1] = $"> {volumeStrings[tierCount - 2]}";

            return descriptions;
        }
    }
}
