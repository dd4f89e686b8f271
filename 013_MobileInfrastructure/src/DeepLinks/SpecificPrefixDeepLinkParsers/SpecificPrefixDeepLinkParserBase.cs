/*
 * Template for the prefix parsers: a subclass returns null from ParseInternal to mean the link was
 * not recognised. Parse turns that null into InvalidDeepLinkException carrying the url, so Parse
 * never returns null. Exceptions thrown inside ParseInternal propagate unchanged.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public abstract class SpecificPrefixDeepLinkParserBase : ISpecificPrefixDeepLinkParser
    {
        public async Task<IBackStackConfiguration> Parse(string url, IPublicCancellationToken publicCancellationToken)
        {
            var parseResult = 
                await ParseInternal(url, publicCancellationToken);

            if (parseResult == null) throw new InvalidDeepLinkException(url);

            return parseResult;
        }

        protected abstract Task<IBackStackConfiguration> ParseInternal(string uri,
            IPublicCancellationToken publicCancellationToken);
    }
}
