/*
 * Named leverage definition with a description and a mutable list of tiers; it is identifiable and
 * updatable with change notifications.
 */
using System.Collections.Generic;
using Common.Domain.Equality;
using Core.Framework.Extension.Connection;

namespace Common.Domain.Symbols
{
    public interface IDynamicLeverage : IDomainObjectWithId, IId, IUpdatable<IDynamicLeverage>, INotifyUpdated
    {
        string Name { get; }
        string Description { get; }
        IList<DynamicLeverageTier> Tiers { get; }
    }
}
