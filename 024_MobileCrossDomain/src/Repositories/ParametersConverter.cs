/*
 * Builds the argument dictionary for an algorithm from its metadata, with one entry per declared
 * parameter keyed by property name. Data-series values arrive as indicator identity strings; each
 * is registered with the small chart source and then replaced by the series returned for that
 * identity. Time-frame values arrive as period values and are converted to the API time frame. Any
 * other value is copied unchanged.
 */
using System.Collections.Generic;
using Mobile.CrossDomain.ChartFrame;
using Mobile.CrossDomain.Extensions;
using Mobile.CrossDomain.MarketApi;
using Mobile.CrossDomain.Metadata;


namespace Mobile.CrossDomain.Repositories
{
    public static class ParametersConverter
    {
        public static Dictionary<string, object> ConvertParameters(AlgoMetadata metadata,
            IDictionary<string, object> parameterValues, ISmallChartSource smallChartSource)
        {
            var dictionary = new Dictionary<string, object>();

            foreach (var parameter in metadata.Parameters)
            {
                var propertyName = parameter.PropertyName;
                try
                {
                    if (parameter.ValueType.IsApiDataSeries())
                    {
                        var indicatorIdentity = (string)parameterValues[propertyName];
                        smallChartSource.RegisterIncomingIndicatorSeries(indicatorIdentity);
                        dictionary[propertyName] = smallChartSource.GetDataSeriesByIdentity(indicatorIdentity);
                    }
                    else if (parameter.ValueType.IsApiTimeFrame())
                    {
                        var smallTimeFrame = (ChartFramePeriodValue)parameterValues[propertyName];
                        dictionary[propertyName] = smallTimeFrame.ToChartFramePeriod().ToApiTimeFrame();
                    }
                    else
                    {
                        dictionary[propertyName] = parameterValues[propertyName];
                    }
                }
                catch
                {
                    // The bare catch also covers a missing key or a failed cast, so one bad
                    // parameter gets its default value and the loop continues with the rest.
                    dictionary[propertyName] = parameter.DefaultValue;
                }
            }
            return dictionary;
        }
    }
}
