/*
 * Entry point for deep links. ParseAsync takes the link's unescaped path, asks the factory for the
 * parser that handles it, and returns that parser's back stack. An InvalidDeepLinkException is
 * logged and a cancellation is swallowed; both return null. Other exceptions reach the caller,
 * such as UriFormatException from a malformed or relative link.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.DeepLinks.DeepLinkParserFactories;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.DeepLinks.UniversalDeepLinkParser
{
    [Export(InstanceKind.Single, typeof(IUniversalDeepLinkParser))]
    public class UniversalDeepLinkParser : IUniversalDeepLinkParser
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("UniversalDeepLinkParser");
        private readonly IDeepLinkParserFactory _deepLinkParserFactory;

        public UniversalDeepLinkParser(IDeepLinkParserFactory deepLinkParserFactory)
        {
            _deepLinkParserFactory = deepLinkParserFactory;
        }

        public async Task<IBackStackConfiguration> ParseAsync(string link,
            IPublicCancellationToken publicCancellationToken)
        {
            try
            {
                var path = ExtractUriPath(link);
                var specificParser = _deepLinkParserFactory.GetParser(path);
                // The specific parser receives only the path, so the host and query string play no
                // part in matching.
                return await specificParser.Parse(path, publicCancellationToken);
            }
            catch (InvalidDeepLinkException)
            {
                _logger.Info("Failed to parse deep link " + link);
                return default;
            }
            catch (OperationCanceledException)
            {
                return default;
            }
        }

        private static string ExtractUriPath(string link)
        {
            var uri = new Uri(link);

            if (uri.AbsolutePath.IsNullOrEmpty())
            {
                throw new InvalidDeepLinkException("empty");
            }

            // Percent escapes are decoded before matching, so an encoded slash inside a symbol
            // becomes a real slash.
            return Uri.UnescapeDataString(uri.AbsolutePath);
        }
    }
}
