/*
 * Turns an indicator's parameter values into a bracketed, comma-separated summary. FormatLong
 * prints the text of every value. FormatShort abbreviates moving-average types and price sources
 * found under known keys and prints all other values as text. An empty collection gives an empty
 * string rather than "()", and a null value gives an empty entry.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.AlgoModel.Indicators.Parameters;
using Mobile.CrossDomain.Metadata;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    [Export(InstanceKind.Single, "Chart", typeof(IParametersFormatter))]
    public class ParametersFormatter : IParametersFormatter
    {
        /// <summary>
        /// Full moving-average names mapped to abbreviations. This table is used for both the
        /// MAType and AtrMAType keys.
        /// </summary>
        private readonly Dictionary<string, string> _maMapping = new Dictionary<string, string>
        {
            {"Simple", "S"},
            {"Exponential", "E"},
            {"TimeSeries", "TS"},
            {"Triangular", "T"},
            {"VIDYA", "V"},
            {"Weighted", "W"},
            {"WilderSmoothing", "WS"},
            {"Hull", "H"}
        };

        private readonly Dictionary<string, string> _sourceMapping = new Dictionary<string, string>
        {
            {"Open", "O"},
            {"High", "H"},
            {"Low", "L"},
            {"Close", "C"}
        };

        /// <summary>
        /// Copies the parameter values into a dictionary and formats that copy.
        /// </summary>
        public string FormatShort(IUIThreadReadOnlyParameterValues parameters) =>
            FormatShort(parameters.Values.ToDictionary(pair => pair.Key, pair => pair.Value));

        public string FormatLong(IReadOnlyDictionary<string, object> parameters)
        {
            if (parameters.Count == 0)
            {
                return string.Empty;
            }

            // Only values are printed and keys are ignored. For example, {Period: 14, Source:
            // "Close"} gives "(14, Close)".
            var values = parameters.Values.Select(value => value?.ToString() ?? string.Empty);
            return "(" + string.Join(", ", values) + ")";
        }

        private string FormatShort(Dictionary<string, object> parameters)
        {
            if (parameters.Count == 0)
            {
                return string.Empty;
            }

            // Each entry is shortened according to its key, in the dictionary's enumeration order.
            var valuesStrings = parameters.Select(GetFullOrShortValue);
            return "(" + string.Join(", ", valuesStrings) + ")";
        }

        /// <summary>
        /// Worked cases: MAType "Exponential" gives "E", Source "Close" gives "C", and Period 14
        /// gives "14". A moving-average or source value missing from its table gives an empty
        /// entry. So {Period: 14, MAType: "Exponential"} formats as "(14, E)".
        /// </summary>
        private string GetFullOrShortValue(KeyValuePair<string, object> keyValuePair)
        {
            if (keyValuePair.Value == null)
            {
                return string.Empty;
            }

            var value = keyValuePair.Value.ToString();
            switch (keyValuePair.Key)
            {
                case "MAType":
                case "AtrMAType":
                    return _maMapping.TryGetValue(value, out var maValue)
                        ? maValue
                        : string.Empty;
                case "Source":
                    return _sourceMapping.TryGetValue(value, out var sourceValue)
                        ? sourceValue
                        : string.Empty;
                default:
                    return value;
            }
        }
    }
}
