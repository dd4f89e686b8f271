using Common.Domain.Deals;
using Common.Domain.NewOrders;
using Common.Domain.Trading.Positions;

namespace Common.Domain.Trading.Orders
{
    /// <summary>
    /// The details of one position as the server gives them: its deals, orders, protection and swap
    /// history.
    /// </summary>
    public interface IPositionDetails : ICommonPositionDetails<IDeal, IOrder, IPosition>
    {
    }
}
