/*
 * Pending-order creation command that adds a target Price, an optional expiration, a comment, an
 * optional stop trigger method and protections to the common order members.
 */
using System;
using Common.Domain.Protection;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Protection;

namespace Common.Domain.Trading.Create
{
    public interface ICreatePendingOrderCommand : ICreateOrderCommand
    {
        decimal Price { get; }
        DateTime? ExpirationDate { get; }
        string QuantityOrVolumeString { get; }
        string Comment { get; }
        OrderTriggerMethod? StopTriggerMethod { get; }
        TakeProfitProtection? TakeProfitProtection { get; }
        IStopLoss StopLoss { get; }
    }
}
