namespace Common.Domain.Trading.Create
{
    /// <summary>
    /// Creates a limit pending order.
    /// </summary>
    public interface ICreateLimitPendingOrderCommand : ICreatePendingOrderCommand
    {
    }
}
