namespace Common.ViewModels.Orders.Create.Pending.Strategies
{
    /// <summary>
    /// Entry price rules of a new limit order.
    /// </summary>
    public interface INewLimitOrderStrategy : INewOrderStrategy
    {
    }
}
