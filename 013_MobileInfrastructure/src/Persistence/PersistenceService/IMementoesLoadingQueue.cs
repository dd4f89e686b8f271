using JetBrains.Annotations;

namespace Mobile.Infrastructure.Persistence.PersistenceService
{
    /// <summary>
    ///     This class is needed just to reduce failure time at the early stages of application lifecycle.
    ///     Early stages possible even before viewmodels' creation, and full storage lifecycle(while inactivity view will load significantly faster than while opening a file)
    /// </summary>
    public interface IMementoesLoadingQueue
    {
        /// <summary>
        /// Returns null once the queue is empty, so dequeue until null.
        /// </summary>
        [CanBeNull]
        MementoQueueItem? TryDequeue();

        /// <summary>
        /// Drops the item for this identity so it is not dequeued later.
        /// </summary>
        void Remove([NotNull]string identity);
    }
}
