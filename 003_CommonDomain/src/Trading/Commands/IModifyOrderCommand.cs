/*
 * Command that modifies an existing order by OrderId, carrying ModifiedFields together with
 * nullable price, expiration and protection values.
 */
using Common.Domain.Protection;
using Common.Domain.Trading.Modify;
using ModifiedOrderFields = Common.Domain.Trading.Modify.ModifiedOrderFields;

namespace Common.Domain.Trading.Commands
{
    public interface IModifyOrderCommand : ITradeCommand
    {
        ModifiedOrderFields ModifiedFields { get; }
        long OrderId { get; }
        decimal? Price { get; }
        System.DateTime? ExpirationDate { get; }
        TakeProfitProtection? TakeProfitProtection { get; }
        IStopLoss StopLoss { get; }
    }
}
