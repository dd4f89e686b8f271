/*
 * Builds a loading order of memento identities: priority types first in their declared order, then
 * every other registered root memento in the order the identity map enumerates them. TryDequeue
 * hands items out front to back and returns null once the queue is empty, while Remove drops a
 * pending item by identity.
 */
using System.Collections.Generic;
using Common.Domain.Persistence;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Persistence.PersistenceService
{
    /// <summary>
    /// PerDependency gives each consumer a freshly built, full queue, since dequeuing consumes it.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IMementoesLoadingQueue))]
    public class MementoesLoadingQueue : IMementoesLoadingQueue
    {
        private readonly IMementoesIdentityMap _mementoesIdentityMap;
        private readonly LinkedList<MementoQueueItem> _queueItems;

        public MementoesLoadingQueue(IMementoesLoadingPriority mementoesLoadingPriority, IMementoesIdentityMap mementoesIdentityMap)
        {
            _mementoesIdentityMap = mementoesIdentityMap;

            _queueItems = new LinkedList<MementoQueueItem>();

            foreach (var memento in mementoesLoadingPriority.MementoesByPriority)
            {
                var identity = mementoesIdentityMap.GetMementoIdentity(memento);
                _queueItems.AddLast(new MementoQueueItem(identity, memento));
            }
            
            foreach (var (identity, memento) in mementoesIdentityMap.AllRootMementoes)
            {
                if (!mementoesLoadingPriority.IsPriorityMemento(memento))
                    _queueItems.AddLast(new MementoQueueItem(identity, memento));
            }
        }
        
        public MementoQueueItem? TryDequeue()
        {
            if (_queueItems.Count == 0)
                return null;
            
            // The Count check above guarantees First is non-null, which the null-forgiving
            // operator states for the compiler.
            var result = _queueItems.First!.Value;
            _queueItems.RemoveFirst();

            return result;
        }

        public void Remove(string identity)
        {
            // Removal relies on a newly built item comparing equal to the queued one.
            // LinkedList.Remove changes nothing when no match is pending, but GetMementoType
            // throws first for an unregistered identity.
            _queueItems.Remove(new MementoQueueItem(identity, _mementoesIdentityMap.GetMementoType(identity)));
        }
    }
}
