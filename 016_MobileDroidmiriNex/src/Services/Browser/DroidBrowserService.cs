/*
 * Opens a URL in the device's external browser through Xamarin.Essentials, logging the URL first
 * and logging a warning if no activity can handle it.
 */
using AndroidApp = Android.App;
using Android.Content;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.Droid.miriNex.Services.Browser
{
    public class DroidBrowserService : BrowserServiceBase
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidBrowserService));

        /// <summary>
        /// The navigation service is passed to the base browser service unchanged.
        /// </summary>
        public DroidBrowserService(INavigationService navigationService) : base(navigationService)
        {
        }

        public override void OpenExternalBrowser(string url)
        {
            _logger.Info("Start open url in external browser: " + url);
            
            try
            {
                Xamarin.Essentials.Browser.OpenAsync(url);
            }
            catch (ActivityNotFoundException e) 
            {
                _logger.Warn(e, "Failed to open external browser");
            }
        }
    }
}
