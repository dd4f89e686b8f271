/*
 * Disposable source of the color configuration for the current theme, raising Changed.
 */
using System;

namespace Mobile.ViewModels.Chart.Colors
{
    public interface IColorConfigurationForCurrentThemeUIThreadProvider : IDisposable
    {
        IChartColorConfiguration Configuration { get; }
        event Action Changed;
    }
}
