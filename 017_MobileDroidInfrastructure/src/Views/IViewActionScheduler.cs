using System;
using System.Threading;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// Runs a view action now or queues it on the UI thread, by priority, unless cancelled first.
    /// </summary>
    public interface IViewActionScheduler
    {
        void InvokeOrSchedule(Action action, InflatePriority inflatePriority, IPublicCancellationToken cancellationToken);

        void InvokeOrSchedule(Action action, InflatePriority inflatePriority, CancellationToken cancellationToken);
    }
}
