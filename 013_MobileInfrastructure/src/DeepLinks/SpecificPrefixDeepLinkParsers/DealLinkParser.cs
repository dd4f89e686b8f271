/*
 * Matches deal/<digits> anywhere in the path and hands the captured id text to
 * ComposeDealInfoLink. The regex runs once in ParseInternal to return a null task early, and again
 * in the helper to obtain the groups.
 */
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public sealed partial class DealLinkParser : SpecificPrefixDeepLinkParserBase
    {
        public const string Prefix = "deal";
        private const string RegexIdToken = "RegexIdToken";

        protected override Task<IBackStackConfiguration?> ParseInternal(string uri,
            IPublicCancellationToken publicCancellationToken)
        {
            var match = _regex.Match(uri);
            if (!match.Success)
            {
                return GetNullTaskResult();
            }

            return Task.FromResult(TryParseCreatePriceAlertDeepLink(uri));
        }

        private IBackStackConfiguration? TryParseCreatePriceAlertDeepLink(string uri)
        {
            var match = _regex.Match(uri);
            if (!match.Success)
            {
                return null;
            }

            // The id is passed as a string and can be empty: "/deal/x" matches with "" because \d*
            // accepts zero digits.
            return ComposeDealInfoLink(match.Groups[RegexIdToken].Value);
        }

        private static Task<IBackStackConfiguration?> GetNullTaskResult() =>
            Task.FromResult<IBackStackConfiguration?>(null);

        /// <summary>
        /// This is an instance initializer, so it runs before any method even though it is declared
        /// last.
        /// </summary>
        private readonly Regex _regex = new Regex($"{Prefix}/(?<RegexIdToken>\\d*)", RegexOptions.Compiled);
    }
}
