/*
 * Exposes the current Theme and a Changed event, named for the main thread.
 */
using System;

namespace Mobile.ViewModels.Chart.Colors
{
    public interface IApplicationThemeForMainThreadProvider
    {
        Theme Theme { get; }
        event Action Changed;
    }
}
