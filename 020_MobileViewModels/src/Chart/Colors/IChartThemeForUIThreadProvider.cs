/*
 * Disposable Theme source with a Changed event, for charts on the UI thread.
 */
using System;

namespace Mobile.ViewModels.Chart.Colors
{
    public interface IChartThemeForUIThreadProvider : IDisposable
    {
        Theme Theme { get; }
        event Action Changed;
    }
}
