/*
 * Default size service for unit sizes; the interface adds no members of its own.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    public interface IUnitDefaultSizeService : IDefaultSizeService
    {
    }
}
