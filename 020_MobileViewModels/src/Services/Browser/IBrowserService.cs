/*
 * Opens a URL either in a browser view with a title or in an external browser.
 */
namespace Mobile.ViewModels.Services.Browser
{
    public interface IBrowserService
    {
        void OpenBrowser(string url, string title);

        void OpenExternalBrowser(string url);
    }
}
