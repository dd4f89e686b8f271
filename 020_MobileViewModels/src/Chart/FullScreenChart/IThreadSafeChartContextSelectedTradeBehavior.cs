/*
 * Declares the thread-safe chart context selected trade behavior, whose only contract is disposal.
 */
using System;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IThreadSafeChartContextSelectedTradeBehavior : IDisposable
    {
    }
}
