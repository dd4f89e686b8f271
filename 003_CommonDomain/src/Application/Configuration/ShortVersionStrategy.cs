/*
 * Shortens a dotted version string to its first three components and logs the value before and
 * after.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using static Core.Framework.Extension.Extensions.ObjectExtensions;

namespace Common.Domain.Application.Configuration
{
    public class ShortVersionStrategy : IShortVersionStrategy
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ShortVersionStrategy");

        public string GetShortVersion(string version)
        {
            _logger.Info($"GetShortVersion: before GetShortVersion {version}");
            // A null version returns null instead of throwing.
            if (version == null)
            {
                return null;
            }
            var parts = version.Split('.');
            // Strings with fewer than three parts come back unchanged; for example, "1.2" stays
            // "1.2".
            if (parts.Length < 3)
            {
                return version;
            }
            var firstPart = parts[0];
            var secondPart = parts[1];
            var result = $"{firstPart}.{secondPart}.{parts[2]}";
            _logger.Info($"GetShortVersion: after GetShortVersion {result}");
            return result;
        }
    }
}
