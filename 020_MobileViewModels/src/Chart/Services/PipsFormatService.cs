/*
 * Formats pip values alongside the broker-specific word for pips. It shows as many decimal places
 * as the instrument has digits beyond its pip position.
 */
using Common.Domain;
using Core.Container.Attributes;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Chart.Services
{
    [Export(InstanceKind.Single, "Chart", typeof(IPipsFormatService))]
    public class PipsFormatService : IPipsFormatService
    {
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;

        public PipsFormatService(IBrokerSpecificStringsProvider brokerSpecificStringsProvider)
        {
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
        }

        public string FormatPipsWithTitle(DigitsInfo digitsInfo, decimal? pips)
        {
            // Digits 5 with pip position 4 give one zero and the format "0.0", so 12.34 pips
            // prints as 12.3. PadRight throws when Digits is less than PipPosition.
            var pipCountFormat = string.Empty.PadRight(digitsInfo.Digits - digitsInfo.PipPosition, '0');
            // A null pips value formats as an empty string after the title.
            return string.Format("{0}: {1:0." + pipCountFormat + "}", _brokerSpecificStringsProvider.PipsInPlural, pips);
        }

        public string FormatForTargets(DigitsInfo digitsInfo, decimal? pips)
        {
            var pipCountFormat = string.Empty.PadRight(digitsInfo.Digits - digitsInfo.PipPosition, '0');
            return string.Format("{0:0." + pipCountFormat + "} {1}", pips, _brokerSpecificStringsProvider.PipsAsObjective.ToLower());
        }
    }
}
