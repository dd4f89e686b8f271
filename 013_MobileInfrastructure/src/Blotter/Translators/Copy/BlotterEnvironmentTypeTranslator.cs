/*
 * Maps an environment string to Demo when it equals "demo" in any letter case, and to Live
 * otherwise, null included.
 */
using Common.Domain.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public static class BlotterEnvironmentTypeTranslator
    {
        public static EnvironmentType Translate(string @string)
        {
            return @string?.ToLower() == "demo" ? EnvironmentType.Demo : EnvironmentType.Live;
        }
    }
}
