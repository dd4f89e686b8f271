/*
 * RequestItems takes a time range and returns nothing. Outcomes come back through the ItemsLoaded
 * array event or the argument-free ItemsLoadingFailed event.
 */
using System;

namespace Common.Infrastructure.Server.Partners
{
    public interface IChunkyItemsSourceSource<TDomainObject> : IDisposable
    {
        event Action<TDomainObject[]> ItemsLoaded;
        event Action ItemsLoadingFailed;
        void RequestItems(DateTime fromTime, DateTime toTime);
    }
}
