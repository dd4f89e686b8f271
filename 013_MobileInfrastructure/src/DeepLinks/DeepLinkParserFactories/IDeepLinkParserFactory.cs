/*
 * Returns the parser for deep links that start with a given required prefix.
 */
using JetBrains.Annotations;
using Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers;

namespace Mobile.Infrastructure.DeepLinks.DeepLinkParserFactories
{
    public interface IDeepLinkParserFactory
    {
        [NotNull]
        [ItemCanBeNull]
        ISpecificPrefixDeepLinkParser GetParser([NotNull]string prefix);
    }
}
