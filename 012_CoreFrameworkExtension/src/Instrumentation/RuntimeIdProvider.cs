/*
 * Issues process-wide increasing ids; Interlocked.Increment keeps concurrent callers from getting
 * the same id, and the first call returns 1.
 */
using System.Threading;

namespace Core.Framework.Extension.Instrumentation
{
    public static class RuntimeIdProvider
    {
        private static long _lastUsedId;

        public static long GenerateId()
        {
            return Interlocked.Increment(ref _lastUsedId);
        }
    }
}
