/*
 * Registers a getter and setter for each of the memento's three properties, so GroupId,
 * PriceStreamId and EnvironmentName are all read and restored.
 */
using Core.Mapper.Configuration;

namespace Common.Infrastructure.Server.ChartSource.Cache
{
    public class ChartSourceFileCachePathProviderMementoMap : ClassMap<ChartSourceFileCachePathProviderMemento>
    {
        public ChartSourceFileCachePathProviderMementoMap()
        {
            Map(memento => memento.GroupId, (memento, value) => memento.GroupId = value);
            Map(memento => memento.PriceStreamId, (memento, value) => memento.PriceStreamId = value);
            Map(memento => memento.EnvironmentName, (memento, value) => memento.EnvironmentName = value);
        }
    }
}
