/*
 * Persisted root record holding whether the one-time cache cleanup has already run.
 */
using Common.Domain.Persistence;

namespace Mobile.Infrastructure.Instrumentation
{
    public class CleanupFileCachesMemento : IRootMemento
    {
        public bool WasCleanedUp { get; set; }
    }
}
