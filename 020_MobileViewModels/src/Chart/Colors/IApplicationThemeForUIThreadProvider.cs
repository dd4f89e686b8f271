/*
 * Same shape as the main-thread provider, named for the UI thread.
 */
using System;

namespace Mobile.ViewModels.Chart.Colors
{
    public interface IApplicationThemeForUIThreadProvider
    {
        Theme Theme { get; }
        event Action Changed;
    }
}
