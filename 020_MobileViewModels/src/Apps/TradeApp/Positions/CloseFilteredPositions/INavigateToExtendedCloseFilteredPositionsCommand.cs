/*
 * A separate navigation command type for the extended close filtered positions flow.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    public interface INavigateToExtendedCloseFilteredPositionsCommand : INavigationCommand
    {
    }
}
