namespace Common.ViewModels.Orders.Create.Pending.Strategies
{
    /// <summary>
    /// Entry price rules of a new stop order.
    /// </summary>
    public interface INewStopOrderStrategy : INewOrderStrategy
    {
    }
}
