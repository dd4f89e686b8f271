/*
 * Result of a settings version query, built only through Success or the shared Failure instance.
 */
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.GuiSettings
{
    public class GetSettingsVersionResult : PromiseResult
    {
        private GetSettingsVersionResult(bool succeed, string? version) : base(succeed)
        {
            Version = version;
        }

        public string? Version { get; }

        public static GetSettingsVersionResult Success(string version)
        {
            return new GetSettingsVersionResult(true, version);
        }

        /// <summary>
        /// A single instance reused for every failure, with Version left null; Success is the only
        /// way to get a result carrying a version.
        /// </summary>
        public static GetSettingsVersionResult Failure { get; } = new GetSettingsVersionResult(false, null);
    }
}
