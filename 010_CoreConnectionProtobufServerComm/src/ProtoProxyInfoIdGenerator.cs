/*
 * Maps proxy identifier strings to numeric ids in one static dictionary, guarded by a
 * reader-writer lock. The lookup that may add an entry takes the write lock, while the plain
 * lookup takes the read lock so that readers can run at once. Ids count up from 1 in the order of
 * first request.
 */
using System.Collections.Generic;
using System.Threading;

namespace Core.Connection.Protobuf.Server.Common
{
    internal static class ProtoProxyInfoIdGenerator
    {
        private static readonly Dictionary<string, long> _proxyIdDictionary;
        private static int _lastAllocatedId;
        private static readonly ReaderWriterLockSlim _readerWriterLockSlim;

        static ProtoProxyInfoIdGenerator()
        {
            _readerWriterLockSlim = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
            _proxyIdDictionary = new Dictionary<string, long>();
        }

        public static long GetIdOrGenerateNew(string proxyId)
        {
            // The write lock is taken up front because a miss adds an entry. Checking under a read
            // lock first would let two threads both miss, and the second Add would then throw.
            _readerWriterLockSlim.EnterWriteLock();

            try
            {
                if (_proxyIdDictionary.TryGetValue(proxyId, out long id))
                {
                    return id;
                }

                // checked makes the increment throw OverflowException past int.MaxValue instead of
                // wrapping to a negative number. No entry is added in that case, and finally still
                // releases the lock.
                checked
                {
                    _lastAllocatedId++;
                    _proxyIdDictionary.Add(proxyId, _lastAllocatedId);
                    return _lastAllocatedId;
                }
            }
            finally
            {
                _readerWriterLockSlim.ExitWriteLock();
            }
        }

        public static long? TryGetId(string proxyId)
        {
            _readerWriterLockSlim.EnterReadLock();

            try
            {
                if (!_proxyIdDictionary.TryGetValue(proxyId, out long id))
                {
                    return null;
                }

                return id;
            }
            finally
            {
                _readerWriterLockSlim.ExitReadLock();
            }
        }
    }
}
