/*
 * Decides whether the current thread is the expected one by comparing managed thread ids; the
 * expected id is fixed at construction and never changes.
 */
using System.Threading;

namespace Core.Framework.Extension.Threading.Asserts
{
    public class CheckThreadStrategy : ICheckThreadStrategy
    {
        private readonly int _expectedThreadId;

        public CheckThreadStrategy(int expectedThreadId)
        {
            _expectedThreadId = expectedThreadId;
        }

        public bool IsCurrentThreadValid()
        {
            return _expectedThreadId == Thread.CurrentThread.ManagedThreadId;
        }
    }
}
