namespace Mobile.Domain.Protection
{
    /// <summary>
    /// Stop loss or take profit of a pending order.
    /// </summary>
    public interface IPendingOrderProtection : IProtection
    {
    }
}
