/*
 * Forwards to the runtime garbage collector: one method forces a full collection, and the other
 * blocks until queued finalizers have run.
 */
using Core.Container.Attributes;
using System;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(IGarbageCollectionService))]
    public class GarbageCollectionService : IGarbageCollectionService
    {
        public void CollectGarbage()
        {
            GC.Collect();
        }

        public void WaitForPendingFinalizers()
        {
            GC.WaitForPendingFinalizers();
        }
    }
}
