/*
 * Maps the cleanup memento's WasCleanedUp flag by name, through a getter and setter, for
 * persistence.
 */
using Core.Mapper.Configuration;

namespace Mobile.Infrastructure.Instrumentation
{
    public class CleanupFileCachesMementoMap : ClassMap<CleanupFileCachesMemento>
    {
        public CleanupFileCachesMementoMap()
        {
            Map(nameof(CleanupFileCachesMemento.WasCleanedUp), t => t.WasCleanedUp, (t, value) => t.WasCleanedUp = value);
        }
    }
}
