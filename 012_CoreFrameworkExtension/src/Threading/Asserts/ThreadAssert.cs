/*
 * Public entry point for thread checks. IsMain and IsUI delegate to MainThreadAssert and
 * UIThreadAssert, while AlwaysThreadIs either compares managed thread ids directly or dispatches
 * on ThreadKind. Calls to the Conditional("DEBUG") methods are removed from builds without that
 * symbol.
 */
using System;
using System.Diagnostics;

namespace Core.Framework.Extension.Threading.Asserts
{
    public static class ThreadAssert
    {
        public static void IsMain()
        {
            MainThreadAssert.ThreadIsAlwaysMain();
        }

        public static void IsUI()
        {
            UIThreadAssert.ThreadIsAlwaysUI();
        }

        [Conditional("DEBUG")]
        public static void IsMainInDebug()
        {
        }

        [Conditional("DEBUG")]
        public static void IsUIInDebug()
        {
        }

        public static void AlwaysThreadIs(long expectedThreadId)
        {
            var currentThreadId = global::System.Threading.Thread.CurrentThread.ManagedThreadId;
            // Unlike the Main and UI checks, this one throws instead of only logging: expecting
            // thread 1 while on thread 5 gives "Expected thread: 1, actual thread: 5".
            if (currentThreadId != expectedThreadId)
            {
                throw new InvalidOperationException(string.Format("Access from another thread is forbidden. Expected thread: {0}, actual thread: {1}",
                    expectedThreadId, currentThreadId));
            }
        }

        public static void AlwaysThreadIs(ThreadKind threadKind)
        {
            switch (threadKind)
            {
                case ThreadKind.Main:
                    IsMain();
                    break;
                case ThreadKind.UI:
                    UIThreadAssert.ThreadIsAlwaysUI();
                    break;
                // NotImportant skips checking entirely.
                case ThreadKind.NotImportant:
                    break;
                default:
                    // Values outside the enum, such as a cast integer, are rejected.
                    throw new ArgumentOutOfRangeException("threadKind", threadKind, null);
            }
        }

        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public static void InDebugThreadIs(ThreadKind threadKind)
        {
            // Performs no thread check; only undefined ThreadKind values throw.
            switch (threadKind)
            {
                case ThreadKind.NotImportant:
                    break;
                case ThreadKind.Main:
                    break;
                case ThreadKind.UI:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("threadKind", threadKind, null);
            }
        }
    }
}
