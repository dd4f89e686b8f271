/*
 * Immutable holder of a URL and a title for a browser tab or screen, fixed at construction,
 * reporting the constant analytic screen id "Browser".
 */
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.WebView;

namespace Mobile.ViewModels.Browser.Internal
{
    public sealed class BrowserViewModel : TabOrScreenViewModel, IBrowserViewModel, ITitleProvider
    {
        public string AnalyticScreenId { get; } = "Browser";

        public BrowserViewModel(string url, string title)
        {
            Url = url;
            Title = title;
        }
        
        public string Url { get; }
        
        public string Title { get; }
    }
}
