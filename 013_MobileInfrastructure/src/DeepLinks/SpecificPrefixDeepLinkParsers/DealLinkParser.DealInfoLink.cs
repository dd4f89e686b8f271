using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public sealed partial class DealLinkParser
    {
        /// <summary>
        /// Opens the deal's details over the trade app. An id that is not a number gives no link.
        /// </summary>
        private static IBackStackConfiguration? ComposeDealInfoLink(string dealId)
        {
            if (!long.TryParse(dealId, out var id))
            {
                return null;
            }

            return BackStackConfigurationFactory.TradeApp.Create<DealDetailsViewModel>(new DealDetailsViewModelParameters { DealId = id });
        }
    }
}
