/*
 * Loads and saves mementoes and returns one by root memento type, which may be null.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace Common.Domain.Persistence
{
    public interface IPersistenceService
    {
        // Type is base(only root) Memento Type
        [CanBeNull]IRootMemento GetMementoByType(System.Type type);

        void LoadAsync();

        Task SaveAsync();

        /// <summary>
        /// TMemento must be a root memento with a parameterless constructor, so an implementation
        /// can create one.
        /// </summary>
        TMemento GetMementoBy<TMemento>() where TMemento : IRootMemento, new();
    }
}
