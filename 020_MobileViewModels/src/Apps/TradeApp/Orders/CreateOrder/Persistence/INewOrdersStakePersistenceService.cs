/*
 * Stake-specific persistence for new orders; the base contract supplies every member.
 */
using Common.ViewModels.Orders.Create.Persistence;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    public interface INewOrdersStakePersistenceService : INewOrdersPersistenceService
    {
    }
}
