namespace Common.Domain.Trading.Create
{
    /// <summary>
    /// Creates a stop pending order.
    /// </summary>
    public interface ICreateStopPendingOrderCommand : ICreatePendingOrderCommand
    {
    }
}
