/*
 * Turns a parameter's declared default value into a value of the parameter's type while an algo
 * assembly is loaded. A value that already fits is kept as is. Time frames, data series, enums and
 * other convertible types each take their own branch. Any failure becomes an algo loading
 * exception that names the parameter and its default value.
 */
using System;
using System.Reflection;
using Core.Framework.Extension.Extensions;
using Mobile.CrossDomain.ChartFrame;
using Mobile.CrossDomain.Extensions;
using Mobile.CrossDomain.Metadata;

namespace Mobile.AlgoModel.PluginSystem.Metadata {
    public static class MetaDataExtractorHelper {
        public static object ChangeType(Type valueType, object defaultValue, string propertyName)
        {
            TypeInfo valueTypeInfo = valueType.GetTypeInfo();
            // A null default skips this branch and goes on to the type-specific conversions below.
            if (defaultValue != null && defaultValue.GetType().IsAssignableTo(valueType))
            { 
                // Will just use the defaultValue as is.
                return defaultValue;
            }
            try
            {
                // The default's text is parsed as a TimeFrame name; a null default or an unknown
                // name throws, and the catch turns that into the loading exception.
                if (valueType.IsApiTimeFrame())
                {
                    // This mapping is not unnecessary because the algo code doesn't use
                    // ChartFramePeriod but rather the API's TimeFrame enum
                    return ChartFramePeriodValue.Create((Common.Domain.ChartFrames.ChartFramePeriod)Common.Domain.ChartFrames.ChartFramePeriod.FromTimeFrame((Common.Domain.TrendBars.TimeFrame)Enum.Parse(typeof(Common.Domain.TrendBars.TimeFrame), defaultValue.ToString())));
                }
                if (valueType.IsApiDataSeries())
                {
                    // Data series parameters get this fixed string no matter what default was
                    // declared.
                    return "CloseB65C52E1-F7C0-4E62-9C94-5BA8E8F0FCEF";
                }

                if (valueTypeInfo.IsEnum)
                {
                    // Enum.ToObject converts the default through its numeric value.
                    return Enum.ToObject(valueType, defaultValue);
                }

                // Convert.ChangeType covers the remaining types and throws when the value cannot
                // be converted.
                return Convert.ChangeType(defaultValue, valueType);
            }
            catch
            {
                // The original exception is not passed on; only the property name and the default
                // value appear in the message.
                throw AlgoExceptionExtensions.CreateAlgoLoadingException(string.Format("Unable to load assembly: Parameter {0} has incorrect default value {1}", propertyName, defaultValue), null);
            }
        }
    }
}
