/*
 * The symbol positions tab's own type; everything comes from the positions tab contract.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    public interface ISymbolPositionsTabViewModel : IPositionsTabViewModel
    {
    }
}
