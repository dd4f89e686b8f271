using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public sealed partial class PositionsDeepLinkParser
    {
        /// <summary>
        /// Opens the position's modify screen over the trade app. An id that is not a number gives
        /// no link.
        /// </summary>
        private static IBackStackConfiguration ComposeModifyPositionLink(string positionId)
        {
            if (!long.TryParse(positionId, out var id))
            {
                return null;
            }

            return BackStackConfigurationFactory.TradeApp.Create<ModifyPositionTabbedViewModel>(new ModifyPositionTabbedViewModelParameters { PositionId = id });
        }
    }
}
