/*
 * The main positions tab's own type; everything comes from the positions tab contract.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    public interface IMainPositionsTabViewModel : IPositionsTabViewModel
    {
    }
}
