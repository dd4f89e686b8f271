using System;
using dorlaTor.API;

namespace Mobile.CrossDomain.Extensions
{
    /// <summary>
    /// Tells the parameter types that need converting between host values and algo values.
    /// </summary>
    public static class ApiTypeExtensions
    {
        /// <summary>
        /// A DataSeries parameter is passed across as the identity of a series.
        /// </summary>
        public static bool IsApiDataSeries(this Type type)
        {
            return type == typeof(DataSeries);
        }

        /// <summary>
        /// A TimeFrame parameter is passed across as a chart period value.
        /// </summary>
        public static bool IsApiTimeFrame(this Type type)
        {
            return type == typeof(TimeFrame);
        }
    }
}
