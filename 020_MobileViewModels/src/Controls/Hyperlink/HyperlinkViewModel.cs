/*
 * Presents a titled link whose command opens the stored URL in an external browser through the
 * browser service.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.ViewModels.Controls.Hyperlink
{
    public class HyperlinkViewModel : ViewModel, IHyperlinkViewModel
    {
        private readonly IBrowserService _browserService;
        private readonly string _url;

        public HyperlinkViewModel(string title, string url, IBrowserService browserService)
        {
            Title = title;
            _url = url;
            _browserService = browserService;

            Command = new MobileRelayCommand(ShowUrlInBrowser);
        }


        public string Title { get; }

        public IMobileCommand Command { get; }


        /// <summary>
        /// The URL given at construction is handed over unchanged each time the command runs.
        /// </summary>
        private void ShowUrlInBrowser()
        {
            _browserService.OpenExternalBrowser(_url);
        }


        public void Dispose()
        {
            Command.Dispose();
        }
    }
}
