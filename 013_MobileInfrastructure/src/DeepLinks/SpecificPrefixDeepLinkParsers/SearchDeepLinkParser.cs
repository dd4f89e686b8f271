/*
 * Ignores the path and always opens the find-and-add symbol tree in the trade app, so a link
 * routed here never fails as invalid.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public class SearchDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        protected override Task<IBackStackConfiguration> ParseInternal(string uri,
            IPublicCancellationToken publicCancellationToken)
        {
            return Task.FromResult(BackStackConfigurationFactory.TradeApp.Create<FindAndAddSymbolTreeViewModel>());
        }
    }
}
