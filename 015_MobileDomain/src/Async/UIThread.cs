/*
 * One-shot static holder for a TaskFactory: TaskFactory is null until Initialize runs, and a
 * second Initialize throws because nothing here resets it.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
    public static class UIThread
    {
        public static TaskFactory TaskFactory { get; private set; }

        public static void Initialize(TaskFactory taskFactory)
        {
            if (TaskFactory != null)
                throw new InvalidOperationException("Already initialized");
            TaskFactory = taskFactory;
        }
    }
}
