/*
 * Named group of symbols that is sortable, identifiable and updatable with change notifications.
 * The lot trading flag, commission type and session id can be set.
 */
using Common.Domain.Equality;
using Common.Domain.Sorting;
using Core.Framework.Extension.Connection;

namespace Common.Domain.Symbols
{
    public interface IAssetClass : ISortable, IDomainObjectWithId, IId, IUpdatable<IAssetClass>, INotifyUpdated
    {
        string Name { get; }
        bool TradeInLots { get; set; }

        CommissionType CommissionType { get; set; }
        int SessionId { get; set; }
    }
}
