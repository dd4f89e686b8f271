/*
 * Builds the position action for a blotter item from the item, a position id and trader
 * credentials.
 */
using Common.Domain.Account;
using Mobile.Domain.Blotter.Events;

namespace Mobile.ViewModels.Blotter.Items.Trade
{
    public interface IPositionActionViewModelFactory
    {
        IPositionActionViewModel Create(IBlotterItem blotterItem, long blotterPositionId, ITraderCredentials blotterTraderCredentials);
    }
}
