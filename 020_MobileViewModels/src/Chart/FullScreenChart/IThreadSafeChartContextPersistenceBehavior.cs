/*
 * Declares the thread-safe chart context persistence behavior, whose only contract is disposal.
 */
using System;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IThreadSafeChartContextPersistenceBehavior : IDisposable
    {
    }
}
