/*
 * Keeps the UI-thread culture cache in step with the current app culture. It pushes the culture
 * once on construction and again on every change event until disposed.
 */
using System.Threading;
using Common.ViewModels.Localization;
using Core.Framework.Extension.Threading;

namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    public class SaveCurrentCultureToDroidSharedPreferencesMonitor : ISaveCurrentCultureToDroidSharedPreferencesMonitor
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IDroidCachedCultureUIThreadService _droidCachedCultureUIThreadService;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public SaveCurrentCultureToDroidSharedPreferencesMonitor(ICurrentCultureService currentCultureService, IDroidCachedCultureUIThreadService droidCachedCultureUIThreadService, IUIThreadDispatcher uiThreadDispatcher)
        {
            _currentCultureService = currentCultureService;
            _droidCachedCultureUIThreadService = droidCachedCultureUIThreadService;
            _uiThreadDispatcher = uiThreadDispatcher;
            _currentCultureService.CurrentCultureChanged += SaveCultureToCache;
            SaveCultureToCache();
        }

        private void SaveCultureToCache()
        {
            // The name is read on the thread that raised the change, then applied on the UI thread
            // at high priority. The token used never cancels, so Dispose does not cancel an update
            // that is already queued.
            var currentCultureName = _currentCultureService.GetCurrentCultureName();
            _uiThreadDispatcher.ExecuteAsync(() => { _droidCachedCultureUIThreadService.UpdateCulture(currentCultureName); }, DispatcherPriority.High, CancellationToken.None);
        }

        public void Dispose()
        {
            _currentCultureService.CurrentCultureChanged -= SaveCultureToCache;
        }
    }
}
