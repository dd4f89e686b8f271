/*
 * Opens URLs in an in-app browser: it logs the request and pushes a BrowserViewModel onto the
 * navigation stack. Opening an external browser is left to platform subclasses.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Browser.Internal;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Services.Browser
{
	public abstract class BrowserServiceBase : IBrowserService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BrowserServiceBase));
		
		private readonly INavigationService _navigationService;

		protected BrowserServiceBase(INavigationService navigationService)
		{
			_navigationService = navigationService;
		}
		
		public void OpenBrowser(string url, string title)
		{
			// ToStringOrNullValue keeps the log line readable when no title is given.
			_logger.Info($"Start open url: {url}. Title: {title.ToStringOrNullValue()}");
			
			_navigationService.Push(new BrowserViewModel(url, title));
		}

        public abstract void OpenExternalBrowser(string url);
    }
    
}
