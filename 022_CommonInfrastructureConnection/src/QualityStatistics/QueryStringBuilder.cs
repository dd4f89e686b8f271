/*
 * Accumulates "name=value&" pairs for an HTTP query string, and ToString drops the trailing
 * separators. For example, Add("a", "x y").Add("n", 5) builds "a=x%20y&n=5&" and returns
 * "a=x%20y&n=5". Names are never escaped. Only the string overload escapes its value.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using System;
using System.Linq;
using System.Text;

namespace Common.Infrastructure.Connection.QualityStatistics
{
    public class QueryStringBuilder
    {
        private readonly StringBuilder _stringBuilder = new StringBuilder();

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(QueryStringBuilder));

        public QueryStringBuilder Add(string name, string value, bool needToEscape = true)
        {
            try
            {
                // If escaping throws, for example on a null value, nothing is appended. The pair
                // is logged and skipped, and the builder stays chainable.
                var encodedValue = needToEscape ? Uri.EscapeDataString(value) : value;
                _stringBuilder.AppendFormat("{0}={1}&", name, encodedValue);
                return this;
            }
            catch (Exception exception)
            {
                _logger.Info("Variable: " + name + " - " + value);
                _logger.Error(exception, "Cannot build query string");
                return this;
            }
        }

        public QueryStringBuilder Add(string name, long value)
        {
            _stringBuilder.Append($"{name}={value}&");
            return this;
        }

        /// <summary>
        /// A null value adds nothing. Otherwise the value is formatted by string interpolation, so
        /// its format follows the current culture.
        /// </summary>
        public QueryStringBuilder TryAdd<T>(string name, T? value) where T : struct
        {
            if(!value.HasValue)
            {
                return this;
            }

            _stringBuilder.Append($"{name}={value.Value}&");
            return this;
        }

        /// <summary>
        /// Appended verbatim, with no separator added and no escaping. Earlier pairs already end in
        /// '&amp;', so the text joins them directly.
        /// </summary>
        public QueryStringBuilder AddQuery(string queryString)
        {
            _stringBuilder.Append(queryString);
            return this;
        }

        public override string ToString()
        {
            // TrimEnd removes every trailing '&', including any that come from an appended raw
            // query.
            return _stringBuilder.ToString().TrimEnd('&');
        }
    }
}
