/*
 * Makes sure the Forecast indicator in ChartSettingsServiceMemento has exactly one line style,
 * whose Type is "Forecast". A stored style with that Type is kept; otherwise a default one is
 * generated from GetForecastDefaultLineStyle. Either way, any other line styles on the indicator
 * are discarded. The indicator is found by comparing each TypeId with ForecastGuid while ignoring
 * case. The method returns without changes when the storage, its Indicators list or the Forecast
 * indicator is missing.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Persistence;
using Core.Framework.Extension.Extensions;
using Core.Mapper;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script3201
    {
        
                /// <summary>
                /// Compared without regard to case, so a TypeId stored in lower case also matches.
                /// </summary>
                private const string ForecastGuid = "29831555-9242-4D71-BE7D-7A1A5CA0A74B";
                
                public static void RefreshLineStyleForForecastIndicator(IStorageCollection storageCollection)
                {
                    if (!storageCollection.TryGetStorage("ChartSettingsServiceMemento",
                                                         out var chartSettingsServiceStorage))
                    {
                        return;
                    }
                
                    // SingleOrDefault throws InvalidOperationException if more than one indicator
                    // matches; a missing Indicators list yields null through ?. and ends the
                    // method below.
                    var forecastStorage = chartSettingsServiceStorage.GetEnumerableProperty("Indicators")
                                                                     ?.SingleOrDefault(m =>
                                                                                           (m["TypeId"] as string)
                                                                                               .EqualsWithIgnoreCase(
                                                                                                   ForecastGuid));
                
                    if (forecastStorage is null)
                    {
                        return;
                    }
                
                    // A missing list is first stored as an empty array and then read back with
                    // GetEnumerableProperty, so RegenerateLineStyles gets the stored value.
                    if (forecastStorage.GetEnumerableProperty("LineStyles") is null)
                    {
                        forecastStorage["LineStyles"] = new IObjectStorage[] {};
                    }
                
                    var lineStyle                = GetForecastDefaultLineStyle();
                    var storedLineStyles         = forecastStorage.GetEnumerableProperty("LineStyles");
                    var newLineStylesForForecast = RegenerateLineStyles(lineStyle, storedLineStyles);
                
                    // The result replaces the whole list, so it always holds one entry afterwards.
                    forecastStorage["LineStyles"] = newLineStylesForForecast;
                }
                
                /// <summary>
                /// Returns a one-element list: either the stored entry whose Type equals
                /// lineStyle.Name exactly and with case, or a newly built entry. Two stored entries
                /// with that Type make SingleOrDefault throw.
                /// </summary>
                private static List<DynamicVariantType> RegenerateLineStyles(LineStyleStoredMetadata lineStyle,
                                                                             [CanBeNull] IEnumerable<DynamicVariantType>
                                                                                 storedLineStyles)
                {
                    var existingLineStyle =
                        storedLineStyles?.SingleOrDefault(s => (string) s["Type"] == lineStyle.Name);
                
                    if (existingLineStyle != null)
                    {
                        return new List<DynamicVariantType> {existingLineStyle};
                    }
                
                    // Color is stored as a nested storage with Alpha, Red, Green and Blue keys,
                    // taken from the metadata's A, R, G and B.
                    var generatedLineStyle = new DynamicVariantType
                                             {
                                                 {"Type", lineStyle.Name},
                                                 {"PlotType", lineStyle.PlotType},
                                                 {
                                                     "Color", new DynamicVariantType
                                                              {
                                                                  {"Alpha", lineStyle.Color.A},
                                                                  {"Red", lineStyle.Color.R},
                                                                  {"Green", lineStyle.Color.G},
                                                                  {"Blue", lineStyle.Color.B},
                                                              }
                                                 }
                                             };
                    return new List<DynamicVariantType> {generatedLineStyle};
                }
                
                /// <summary>
                /// The default style is named "Forecast", with a color from FromArgb(255, 255, 165,
                /// 0) and a trailing 0 passed to LineStyleStoredMetadata.
                /// </summary>
                private static LineStyleStoredMetadata GetForecastDefaultLineStyle()
                {
                    return new LineStyleStoredMetadata("Forecast",
                                                       Core.Framework.Extension.System.Color.FromArgb((byte) 255, (byte) 255, (byte) 165,
                                                                                     (byte) 0), 0);
                }
    }
}
