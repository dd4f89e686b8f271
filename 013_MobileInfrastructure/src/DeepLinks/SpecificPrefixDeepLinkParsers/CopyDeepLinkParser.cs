/*
 * Turns a copy/strategy/<digits> path into the copy app opened on that strategy id. Each failure
 * returns a completed task of null, which makes the base class throw InvalidDeepLinkException. The
 * failures are the feature flag being off, no regex match, or an id that is not a valid long.
 */
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Navigation;

#nullable enable
namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public sealed class CopyDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        public const string Prefix = "copy";
        private const string RegexIdToken = "RegexIdToken";
        private const string Strategy = "strategy";

        private readonly IBuildConfiguration _buildConfiguration;
        /// <summary>
        /// \d* may match nothing, and the pattern is not anchored at the end. So
        /// "/copy/strategy/42/x" captures "42", while "/copy/strategy/abc" matches with an empty
        /// capture.
        /// </summary>
        private readonly Regex _regex = new Regex($"{Prefix}/{Strategy}\\/(?<RegexIdToken>\\d*)");

        public CopyDeepLinkParser(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }
        
        protected override Task<IBackStackConfiguration?> ParseInternal(string uri, IPublicCancellationToken publicCancellationToken)
        {
            if (!_buildConfiguration.IsCopyEnabled)
            {
                return GetNullTaskResult();
            }
            var match = _regex.Match(uri);
            if (!match.Success)
            {
                return GetNullTaskResult();
            }

            // Rejects the empty capture, and also digit runs beyond long range such as twenty
            // nines.
            if (!long.TryParse(match.Groups[RegexIdToken].Value, out var id))
            {
                return GetNullTaskResult();
            }
           
            return Task.FromResult(BackStackConfigurationFactory.CopyApp.CreateWithStrategy(id));
        }

        private static Task<IBackStackConfiguration?> GetNullTaskResult() => Task.FromResult<IBackStackConfiguration?>(null);
    }
}
