namespace Common.Domain.Trading.Create
{
    /// <summary>
    /// Creates a stop-limit pending order.
    /// </summary>
    public interface ICreateStopLimitPendingOrderCommand : ICreatePendingOrderCommand
    {
    }
}
