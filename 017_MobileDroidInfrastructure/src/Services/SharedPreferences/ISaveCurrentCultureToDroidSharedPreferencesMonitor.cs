using System;

namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    /// <summary>
    /// Copies the app culture into the UI thread culture cache while alive.
    /// </summary>
    public interface ISaveCurrentCultureToDroidSharedPreferencesMonitor : IDisposable
    {
    }
}
