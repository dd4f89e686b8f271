/*
 * Loads, saves and removes file-backed memento data by a required identity string. Loading may
 * return null, and saving is asynchronous.
 */
using System.Threading.Tasks;
using Core.Mapper;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Persistence.PersistenceService
{
    public interface IMementoFileStorage
    {
        [CanBeNull]
        DynamicVariantType TryLoad([NotNull]string identity);

        Task SaveAsync([NotNull]string identity,  [NotNull]DynamicVariantType storage);

        void Remove([NotNull] string identity);
    }
}
