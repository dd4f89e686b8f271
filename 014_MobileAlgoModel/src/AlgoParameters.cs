/*
 * Holds the editable parameter values of one algo type, each starting at its metadata default.
 * Values can be read as a name-to-value dictionary, overwritten from a dictionary, compared
 * against one, or rebuilt after the type's metadata changes while keeping the old values whose
 * name and value type still match. GetControllerParameters replaces data-series parameters with
 * the identity of a series looked up through the data manager, falling back to the Close series.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.AlgoModel.DataManager;
using Common.Domain.DataSeries;
using Mobile.CrossDomain.Extensions;
using Mobile.CrossDomain.Metadata;
using Mobile.LocalizedStrings;

namespace Mobile.AlgoModel
{
    public class AlgoParameters
    {
        private readonly AlgoType _algoType;

        public AlgoParameters(AlgoType algoType)
        {
            _algoType = algoType;
            // One Parameter per metadata entry, in metadata order, each holding that entry's
            // DefaultValue.
            Parameters = _algoType.Metadata.Parameters.Select(parameterMetadata => new Parameter(parameterMetadata, parameterMetadata.DefaultValue)).ToList();
        }

        public List<Parameter> Parameters { get; private set; }

        public Dictionary<string, object> ValueByParameterName
        {
            get
            {
                // A new dictionary is built on every read, so edits to it do not reach Parameters;
                // two parameters with the same PropertyName make ToDictionary throw.
                return Parameters.ToDictionary(parameter => parameter.Metadata.PropertyName, parameter => parameter.Value);
            }
        }

        public Dictionary<string, object> GetControllerParameters(IMainThreadDataManager dataManager)
        {
            var controllerParameters = new Dictionary<string, object>();

            foreach (var parameter in Parameters)
            {
                // For data-series parameters the stored Value is read as a series full name and
                // the series' Identity is sent instead; the cast throws if the returned series is
                // not a WritableDataSeries<double>.
                controllerParameters[parameter.Metadata.PropertyName] = parameter.Metadata.ValueType.IsApiDataSeries()
                    ? ((WritableDataSeries<double>)GetSeriesByNameOrDefault(dataManager, parameter)).Identity
                    : parameter.Value;
            }

            return controllerParameters;
        }

        private NumericDataSeries GetSeriesByNameOrDefault(IMainThreadDataManager dataManager, Parameter parameter)
        {
            var seriesName = parameter.Value.ToString();
            // An unknown name falls back to the Close series, so a value such as "Missing" still
            // yields a series; a null Value makes ToString throw first.
            return dataManager.GetSeriesByFullName(seriesName) ?? dataManager.Close;
        }

        public void SetParameterValues(Dictionary<string, object> parameterValues)
        {
            foreach (var pair in parameterValues)
            {
                // Keys that match no parameter are skipped; SingleOrDefault throws if two
                // parameters share the key.
                var parameter = Parameters.SingleOrDefault(p => p.Metadata.PropertyName == pair.Key);
                if (parameter == null)
                {
                    continue;
                }
                parameter.Value = pair.Value;
            }
        }

        public void ReloadParameters()
        {
            var oldParameters = Parameters;
            // Rebuilt from the type's current Metadata, which AlgoType.Update may have replaced
            // since construction.
            Parameters = _algoType.Metadata.Parameters.Select(parameterMetadata => new Parameter(parameterMetadata, parameterMetadata.DefaultValue)).ToList();
            foreach (var oldParameter in oldParameters)
            {
                var parameter = Parameters.FirstOrDefault(p => p.Metadata.PropertyName == oldParameter.Metadata.PropertyName);
                // A value carries over only when name and ValueType both match; a parameter whose
                // type changed from int to double keeps its new default.
                if (parameter == null || parameter.Metadata.ValueType != oldParameter.Metadata.ValueType)
                {
                    continue;
                }
                parameter.Value = oldParameter.Value;
            }
        }

        public bool AreParametersSame(Dictionary<string, object> parameterValues)
        {
            // Checking the count first means a dictionary missing any parameter cannot pass, since
            // every remaining key must also be found.
            if (parameterValues.Count != Parameters.Count)
            {
                return false;
            }

            foreach (var pair in parameterValues)
            {
                var parameter = Parameters.SingleOrDefault(p => p.Metadata.PropertyName == pair.Key);
                if (parameter == null || !IsParameterSame(parameter.Value, pair.Value))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool IsParameterSame(object parameterValue, object value)
        {
            if (value == null && parameterValue == null)
            {
                return true;
            }

            // Null on only one side is a mismatch; otherwise the incoming value's Equals decides,
            // so a boxed int 5 does not match a double 5.0.
            return value != null && value.Equals(parameterValue);
        }
    }
}
